/*
 * A Windows Forms dialog for editing the Adyen service settings, which it loads into its controls,
 * previews as indented JSON and writes to a file the user picks. The constructor builds the
 * controls, then InitializeDialog loads an AdyenConfig and UpdateForm copies its values into them.
 * Preview and save both call UpdateServiceConfig first to copy the controls back into the shared
 * adyenConfig, then serialize adyenServiceConfig. The key passphrase is decrypted for display and
 * re-encrypted on the way back.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Valrirex.Library;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace norrotix.OnsitePaymentClient
{
    public partial class AdyenConfigForm : Form
    {
        /// <summary>
        /// Shared by every handler; created once in InitializeDialog and changed in memory by
        /// UpdateServiceConfig.
        /// </summary>
        private AdyenConfig adyenConfig;
        private String serviceName = Program.ADYEN_SERVICENAME;
        private string configurationFile = "appsettings.json";

        public AdyenConfigForm()
        {
            
            InitializeComponent();
            // Must run after InitializeComponent, because UpdateForm writes into controls that
            // InitializeComponent creates.
            InitializeDialog();
        }

        private void InitializeDialog()
        {
            adyenConfig = new AdyenConfig(serviceName, configurationFile);
            // An empty serviceLocation means the service was not found, so the user is warned that
            // the configuration file will sit in the current directory.
            if (adyenConfig.serviceLocation.Length == 0)
            {
                MessageBox.Show(String.Format("Service {0} does not exist.  The current directory will be used for the configuration file {1}", serviceName, configurationFile), "Service Not Installed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            UpdateForm();
        }

        private void previewConfigButton_Click(object sender, EventArgs e)
        {
            // Preview also writes the control values into adyenConfig, so unsaved edits stay in
            // memory even if the preview is closed without saving.
            UpdateServiceConfig();
            String json = JsonConvert.SerializeObject(adyenConfig.adyenServiceConfig, Formatting.Indented);

            ConfigPreviewForm messageForm = new ConfigPreviewForm();
            messageForm.configPreviewBox.Text = json;
            messageForm.ShowDialog();

        }

        private void saveConfigButton_Click(object sender, EventArgs e)
        {

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
            fileDialog.RestoreDirectory = true;
            fileDialog.FileName = configurationFile; 
            fileDialog.InitialDirectory = adyenConfig.servicePath;
            
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // An existing file is backed up before WriteAllText below overwrites it.
                if (File.Exists(fileDialog.FileName))
                {
                    Program.backupConfigFile(fileDialog.FileName);
                }

                UpdateServiceConfig();
                String json = JsonConvert.SerializeObject(adyenConfig.adyenServiceConfig, Formatting.Indented);
                File.WriteAllText(fileDialog.FileName, json);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void BrowseLogFileButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = LogFileLocationTextBox.Text;
                DialogResult result = fbd.ShowDialog();

                // Cancel or a blank selection leaves the current path unchanged.
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(fbd.SelectedPath))
                {
                    LogFileLocationTextBox.Text = fbd.SelectedPath;
                }
            }
        }

        public void UpdateForm()
        {
            LogFileLocationTextBox.Text = adyenConfig.adyenServiceConfig.LogFileLocation;
            // Setting the control's Value throws ArgumentOutOfRangeException if the stored day
            // count is outside 0 to 10675199.
            AdyenLogFileDaysCtrl.Value = Convert.ToInt32(adyenConfig.adyenServiceConfig.AdyenLogFileDays, CultureInfo.InvariantCulture);
            WebhookAddressTextBox.Text = adyenConfig.adyenServiceConfig.WebhookAddress;
            MonitorUtilityTextBox.Text = adyenConfig.adyenServiceConfig.MonitorUtility;
            MonitorPortTextBox.Text = adyenConfig.adyenServiceConfig.MonitorPort.ToString();
            KeyIdentifierTextBox.Text = adyenConfig.adyenServiceConfig.EncyptionKeyIdentifier;

            String passphrase = adyenConfig.adyenServiceConfig.EncyptionKeyPassphrase;
            // A null or empty stored passphrase is not decrypted, so the box keeps its initial
            // empty text.
            if (passphrase != null && passphrase.Length > 0)
            {
                KeyPassphraseTextBox.Text = adyenConfig.adyenServiceConfig.DecryptPassphrase(passphrase);
            }
            KeyVersionTextBox.Text = adyenConfig.adyenServiceConfig.EncyptionKeyVersion.ToString();
        }

        public void UpdateServiceConfig()
        {
            adyenConfig.adyenServiceConfig.LogFileLocation = LogFileLocationTextBox.Text;
            adyenConfig.adyenServiceConfig.AdyenLogFileDays = Convert.ToInt32(AdyenLogFileDaysCtrl.Value, CultureInfo.InvariantCulture);
            adyenConfig.adyenServiceConfig.WebhookAddress = WebhookAddressTextBox.Text;
            adyenConfig.adyenServiceConfig.MonitorUtility = MonitorUtilityTextBox.Text;
            // ushort.Parse throws for non-numeric text or values above 65535, such as 70000, and
            // that exception ends the preview or save.
            adyenConfig.adyenServiceConfig.MonitorPort = ushort.Parse(MonitorPortTextBox.Text, CultureInfo.InvariantCulture);
            adyenConfig.adyenServiceConfig.EncyptionKeyIdentifier = KeyIdentifierTextBox.Text;
            // The passphrase is encrypted even when the box is empty, and the result is stored
            // with a "*~*" prefix in front.
            adyenConfig.adyenServiceConfig.EncyptionKeyPassphrase = "*~*" + Encryption.EncryptData(KeyPassphraseTextBox.Text, OnsitePaymentCommon.Constants.ADYEN_ENC_KEY);
            adyenConfig.adyenServiceConfig.EncyptionKeyVersion = Convert.ToInt32(KeyVersionTextBox.Text, CultureInfo.InvariantCulture);
        }

        private void BrowseMonitorUtilityButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                // The dialog opens in the process's current working directory, not in the service
                // path.
                fileDialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
                fileDialog.Filter = "exe files (*.exe)|*.exe|All files (*.*)|*.*";
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    MonitorUtilityTextBox.Text = fileDialog.FileName;
                }

            }
        }
    }
}
