/*
 * Carries ten public fields, nine strings and one short, that callers set directly; ToString joins
 * them in declaration order.
 */
namespace Director.Modules
{
    public class PrintParams
    {

        public string printerName;
        public string printJobName;
        public string ParameterStr;
        public string url;
        public short confirm;
        public string width;
        public string height;
        public string formData;
        public string sPort;
        public string sOpenChar;

        /// <summary>
        /// Unset (null) fields concatenate as empty text, so every field still keeps its place
        /// between the ", " separators.
        /// </summary>
        public override string ToString() => this.printerName + ", " + this.printJobName + ", " + this.ParameterStr + ", " + this.url + ", " + this.confirm + ", " + this.width + ", " + this.height + ", " + this.formData + ", " + this.sPort + ", " + this.sOpenChar;
    }
}
