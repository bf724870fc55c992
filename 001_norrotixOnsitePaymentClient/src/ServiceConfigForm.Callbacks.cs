/*
 * Declares a private delegate type, taking a string and a Color, inside this form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    public partial class ServiceConfigForm : Form
    {
        private delegate void SetGPSConnectivityMessageCallback(string text, Color color);
    }
}
