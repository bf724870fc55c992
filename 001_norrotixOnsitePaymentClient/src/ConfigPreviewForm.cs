using System.Drawing;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// Shows a settings file's text, as it would be saved, in configPreviewBox.
    /// </summary>
    public class ConfigPreviewForm : Form
    {
        public TextBox configPreviewBox = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };

        public ConfigPreviewForm()
        {
            Text = "Configuration Preview";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 520);
            Controls.Add(configPreviewBox);
        }
    }
}
