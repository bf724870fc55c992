using System;
using System.Drawing;
using System.Windows.Forms;

namespace Director
{
    /// <summary>
    /// Director's window and tray icon: the log of what Director does (with the lines written before it
    /// opened and the message left by the last restart) and the tray menu that switches the card reader off.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>Set from the tray menu or POST /ops/togglePad; /ops/pinPadAvailable reports no reader while set.</summary>
        public bool isReaderDisconnected;
        public ContextMenuStrip systrayMenu;
        private readonly TextBox logBox;
        private readonly NotifyIcon trayIcon;

        public MainForm()
        {
            Name = "MainForm";
            Text = DirectorConfig.Instance.DirectorDisplayName;
            Size = new Size(640, 400);

            logBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            Controls.Add(logBox);

            var disconnectReader = new ToolStripMenuItem("Disconnect card reader") { Name = "disconnectReaderToolStripMenuItem", CheckOnClick = true };
            disconnectReader.CheckedChanged += (s, e) => isReaderDisconnected = disconnectReader.Checked;
            systrayMenu = new ContextMenuStrip();
            systrayMenu.Items.Add(disconnectReader);
            systrayMenu.Items.Add("Show", null, (s, e) => { Show(); Activate(); });
            systrayMenu.Items.Add("Exit", null, (s, e) => Close());
            trayIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = Text, ContextMenuStrip = systrayMenu, Visible = true };
            trayIcon.DoubleClick += (s, e) => { Show(); Activate(); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lock (Bootstrapper.PendingUiLogs)
            {
                Bootstrapper.PendingUiLogs.ForEach(Log);
                Bootstrapper.PendingUiLogs.Clear();
            }
            var restartMessage = Bootstrapper.DrainRestartMessage();
            if (restartMessage != null)
                Log(restartMessage);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            trayIcon.Visible = false;
            trayIcon.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>Adds a timestamped line to the log; callable from any thread.</summary>
        public void Log(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(Log), message);
                return;
            }
            logBox.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + message + Environment.NewLine);
        }
    }
}
