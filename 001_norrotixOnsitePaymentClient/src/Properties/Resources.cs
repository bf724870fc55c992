using System.Drawing;

namespace norrotix.OnsitePaymentClient.Properties
{
    /// <summary>
    /// Stands in for the designer-generated resource class: the tray icon is the blank placeholder
    /// Resources\norrotixPay.ico embedded in the program, and the build date is the program file's time.
    /// </summary>
    internal static class Resources
    {
        internal static Icon norrotixPay => new Icon(typeof(Resources).Assembly.GetManifestResourceStream("norrotixPay.ico"));

        internal static string BuildDate => File.GetLastWriteTime(typeof(Resources).Assembly.Location).ToString("yyyy-MM-dd HH:mm");
    }
}
