using System.Drawing;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// Asks for the admin PIN (digits only, as ChangePasswordForm sets it). OK closes the dialog with
    /// DialogResult.OK and the typed PIN in pinPassword; the caller compares it in encrypted form.
    /// </summary>
    public class PinLogon : Form
    {
        public string pinPassword = "";
        private readonly TextBox pinTextBox = new TextBox { PasswordChar = '*', MaxLength = 8, Location = new Point(12, 12), Width = 170 };

        public PinLogon()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 44) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(107, 44) };
            pinTextBox.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            ok.Click += (s, e) => pinPassword = pinTextBox.Text;
            Text = "Admin PIN";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(194, 80);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { pinTextBox, ok, cancel });
        }
    }
}
