/*
 * Windows Forms dialog for viewing and editing the payment service's configuration. The
 * constructor builds the controls and then loads a ServiceConfig for the given service name and
 * "appsettings.json", fills the form from it and starts the GPS connectivity and OPS polling
 * timers when their checkboxes are ticked. Choosing a gateway in the combo box enables only that
 * gateway's tab, next to the stored value tab, and the Selecting handler blocks switching to
 * disabled tabs. Preview copies the control values back into serviceConfig and shows the indented
 * JSON. Status messages from timer threads are marshalled onto the UI thread before they touch the
 * status label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    public partial class ServiceConfigForm : Form
    {
        private string serviceName;
        /// <summary>
        /// File name handed to ServiceConfig in InitializeDialog and quoted in the missing-service
        /// warning.
        /// </summary>
        private string configurationFile = "appsettings.json";
        /// <summary>
        /// Records whichever tab is current after each gateway change, including when the gateway
        /// name matched no tab.
        /// </summary>
        private TabPage selectedTabControl;
        /// <summary>
        /// Created in InitializeDialog; preview_Click serializes its paymentServiceConfig, so it
        /// must exist before any button handler runs.
        /// </summary>
        public ServiceConfig serviceConfig;
        /// <summary>
        /// Starts as the Gateway value read from the loaded configuration, then follows the combo
        /// box text on every selection change.
        /// </summary>
        public string selectedGateway;
        public bool saveFile = true;
        /// <summary>
        /// Static, so one instance is shared by every ServiceConfigForm in the process and outlives
        /// a closed dialog.
        /// </summary>
        private static System.Timers.Timer gpsConnectivityCheckTimer = null;
        /// <summary>
        /// Static like the GPS timer; the null check in InitializeDialog uses it so a second form
        /// does not start another polling timer.
        /// </summary>
        private static System.Timers.Timer opsPollingTimer = null;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox GatewaySelectionComboBox;
        private TabControl tabControl1;
        private TabPage triPOSTab;
        private TabPage ThreeCPaymentTab;
        private Label label2;
        private TextBox paymentServicePort;
        private RoundedBorders.RoundedButton preview;
        private RoundedBorders.RoundedButton save;
        private Label label3;
        private TextBox loggingLocationTextBox;
        private RoundedBorders.RoundedButton ChangeLogfileLocation;
        private ComboBox EmvTerminalComboBox;
        private Label label12;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox TIDtextBox;
        private TextBox RequesterLocationIDTextBox;
        private ComboBox ChannelComboBox;
        private TextBox URLtextBox;
        private ComboBox DataLinkComboBox;
        private RoundedBorders.RoundedButton Search;
        private TextBox triPosConfigFile;
        private GroupBox production;
        private TextBox productionReporting;
        private TextBox productionServices;
        private TextBox productionTransaction;
        private Label label15;
        private Label label19;
        private Label label20;
        private GroupBox groupBox1;
        private TextBox certificationReporting;
        private TextBox certificationServices;
        private TextBox certificationTransaction;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label14;
        private Label label13;
        private Label label10;
        private Label label9;
        private TextBox triPosContentType;
        private TextBox triPosServicePort;
        private TextBox triPosServiceAddress;
        private TextBox triPosApplicationID;
        private Label label21;
        private Label label22;
        private RoundedBorders.RoundedButton searchButton1;
        private TextBox monitorUtilitytextBox;
        private ToolTip configurationToolTip;
        private TextBox sigThresholdTextBox;
        private Label label25;
        private TextBox laneIDtextBox;
        private Label label24;
        private Label label23;
        private Label label11;
        private ComboBox promptForSigComboBox;
        private ComboBox marketCodeComboBox;
        private CheckBox confirmOriginalAmtCheckBox;
        private CheckBox SupportGiftCheckBox;
        private CheckBox allowManualCheckBox;
        private CheckBox CheckForDuplicatesCheckBox;
        private CheckBox AllowPartialCheckBox;
        private CheckBox allowDebitCheckBox;
        private TabPage freedomPayTab;
        private Label FreedomPayLaneIdLabel;
        private TextBox FreedomPayStoreIDTextBox;
        private Label FreedomPayStoreIDLabel;
        private TextBox FreedomPayMerchantIDTextbox;
        private Label FreedomPayMerchantIDLabel;
        private TextBox FreedomPayURLTextbox;
        private Label freedomPayURLLabel;
        private TextBox FreedomPayFileLocationTextBox;
        private Label freedomPayFileLocationLabel;
        private TextBox FreedomPayLaneIDTextBox;
        private TextBox FreedomPayWorkstationIDTextBox;
        private Label FreedomPayWorkstationIDLabel;
        private GroupBox globalPaymentServiceBox;
        private TextBox norrotixStackTextBox;
        private TextBox clientSecretTextBox;
        private TextBox clientIDtextBox;
        private Label norrotixStackLabel;
        private Label clientSecretLabel;
        private Label clientIDLabel;
        private Label label27;
        private Label label26;
        private Label label28;
        private TextBox baseUrl;
        private Label label29;
        private TextBox passportClient;
        private RoundedBorders.RoundedButton requestAccessToken;
        private Label GPSSuccessResponse;
        private Label GPSFailedResponse;
        private Label fpayPort;
        private TextBox FreedomPayPortTextBox;
        private Label terminalIDLabel;
        private TextBox FreedomPayTerminalIdTextBox;
        private TextBox FreedomPayRequestTimeoutTextBox;
        private Label merchantIdLabe;
        private TextBox merchantIdTextbox;
        private CheckBox FreedomPayPartialAuthCheckBox;
        private CheckBox enablePayAtTableCheckBox;
        private TextBox payAtTablePortListenerTexBox;
        private Label payAtTablePortListenerLabel;
        private GroupBox ThreeCPaymentPayAtTableGroupBox;
        private TextBox payAtTableIPListenerTexBox;
        private Label payAtTableIPListenerLabel;
        private RoundedBorders.RoundedButton FreedomPayFileButton;
        public Label label30;
        private GroupBox FreedomPayPATBox;
        private TextBox FreedomPATURLBox;
        private Label FreedomPATURLLabel;
        private TextBox FreedomPATPortBox;
        private Label FreedomPATPort;
        private CheckBox FreedomPATEnableCheckBox;
        private TabPage storedValueTab;
        private CheckBox storedValueCheck;
        private Label label35;
        private Label label31;
        private TextBox storedValuePassportClient;
        private Label label32;
        private TextBox storedValueBaseUrl;
        private TextBox storedValueNorrotixStackTextBox;
        private TextBox storedValueClientSecretTextBox;
        private TextBox storedValueClientIdTextBox;
        private Label label33;
        private Label label34;
        private TextBox storedValueMerchantIDTextBox;
        private Label label36;
        private CheckBox pingPinPadCheckBox;
        private Label TimeoutLabel;
        private TextBox TimeoutTextBox;
        private Label label37;
        private Label label38;
        private NumericUpDown opsLogFileDaysCtrl;
        private GroupBox GpsConnectivityCheckGroupBox;
        private CheckBox EnableCheckBox;
        private Label GpsCheckIntervalLabel;
        private Label GpsStatusLabel;
        private TextBox GpsCheckIntervalTextBox;
        private CheckBox SaveRequestToOPSCheckBox;
        private Label opsLocalFileDaysCtrlLabel;
        private NumericUpDown opsLocalFileDaysCtrl;
        private TextBox OPSPollingIntervalTextBox;
        private Label OPSPollingIntervalLabel;
        private CheckBox OPSPollingCheckBox;
        private CheckBox handShakeCheckBox;
        private TabPage adyenTab;
        private TextBox AdyenKeyPassphraseTextBox;
        private TextBox AdyenKeyIdentifierTextBox;
        private TextBox AdyenTerminalIdTextBox;
        private Label AdyenKeyPassphraseLabel;
        private Label AdyenKeyIdentifierLabel;
        private Label AdyenTerminalIdLabel;
        private Label AdyenEnvironmentLabel;
        private ComboBox AdyenEnvironmentComboBox;
        private GroupBox AdyenEncryptionCredentialGroupBox;
        private TextBox AdyenKeyVersionTextBox;
        private Label AdyenKeyVersionLabel;
        private TextBox AdyenURLTextBox;
        private Label AdyenURLLabel;
        private TextBox AdyenMerchantTextBox;
        private TextBox AdyenCurrencyTextBox;
        private Label AdyenCurrencyLabel;
        private Label AdyenMerchantLabel;
        private Label AdyenMerchantIdLabel;
        private TextBox AdyenMerchantIdTextBox;
        private CheckBox AdyenAllowPartialApprovalCheckBox;
        private TextBox CertificateSubjectNameTextBox;
        private Label CertificateSubjectNameLabel;
        private TabPage windcaveTab;
        private Label label41;
        private TextBox WindcaveStationTextbox;
        private TextBox WindcaveMaxStatusThreadSecondsTextbox;
        private Label label42;
        private Label label43;
        private TextBox WindcaveAPIKeyTextbox;
        private TextBox WindcaveAPIUserTextbox;
        private Label label44;
        private TextBox WindcaveAPIURLTextbox;
        private Label label45;
        private TextBox WindcaveVendorIdTextbox;
        private Label label46;
        private Label label47;
        private TextBox WindcavePOSNameTextbox;
        private TextBox WindcaveDeviceIdTextbox;
        private Label label48;
        private TextBox WindcaveCurrencyTextbox;
        private Label label49;
        private TextBox WindcaveMerchantIdTextbox;
        private Label label39;
        private Label OPCMonitorPortLabel;
        private TextBox OPCMonitorPortTextBox;

        /// <summary>
        /// InitializeComponent must run first because InitializeDialog reads controls such as
        /// EnableCheckBox and OPSPollingCheckBox, which would still be null otherwise.
        /// </summary>
        public ServiceConfigForm(string _serviceName)
        {
            serviceName = _serviceName;
            InitializeComponent();
            InitializeDialog();
        }

        private void InitializeDialog()
        {
            // Loads the configuration for this service name from configurationFile.
            serviceConfig = new ServiceConfig(serviceName, configurationFile);

            // An empty serviceLocation means the service was not found; the user is warned that
            // the current directory will be used, and loading still continues.
            if (serviceConfig.serviceLocation.Length == 0)
            {
                _ = MessageBox.Show(string.Format("Service {0} does not exist.  The current directory will be used for the configuration file {1}", serviceName, configurationFile), "Service Not Installed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The checkbox tests below read control state, so they come after UpdateForm has run.
            UpdateForm();
            if (EnableCheckBox.Checked)
            {
                SetGPSCheckTimer();
            }

            // The GPS timer is set whenever its checkbox is ticked, but polling is only set up
            // when no static polling timer exists yet.
            if (OPSPollingCheckBox.Checked && opsPollingTimer == null)
            {
                SetOPSPollingTimer();
            }

            // Taken from the configuration object rather than from the combo box.
            selectedGateway = serviceConfig.paymentServiceConfig.paymentCommonConfig.Gateway;
        }

        /// <summary>
        /// Cancels a user's attempt to select a disabled tab and shows a hint instead of switching.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.Action == TabControlAction.Selecting && !e.TabPage.Enabled)
            {
                e.Cancel = true;
                string toolTipString = string.Empty;
                // The stored value tab is enabled by its own checkbox, so its hint differs from
                // the one shown for gateway tabs.
                toolTipString = e.TabPage.Name.Equals(storedValueTab.Name) ? "Select Stored Value Checkbox to enable the tab" : "Select the gateway to enable the tab";

                // The hint disappears after 1500 milliseconds and is attached to whatever control
                // currently has focus.
                configurationToolTip.AutoPopDelay = 1500;
                configurationToolTip.SetToolTip(ActiveControl, toolTipString);
            }
        }

        /// <summary>
        /// Disables every tab except the stored value tab, then re-enables and selects the one tab
        /// that matches the chosen gateway.
        /// </summary>
        private void GatewaySelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable only selected gateway tab
            selectedGateway = GatewaySelectionComboBox.SelectedItem.ToString();
            for (int i = 0; i < tabControl1.TabCount; i++)
            {
                // The stored value tab is skipped so its enabled state stays under the control of
                // its own checkbox.
                if (tabControl1.TabPages[i].Name != storedValueTab.Name)
                {
                    tabControl1.TabPages[i].Enabled = false;
                }
            }

            // Matching is exact and case-sensitive, so "Adyen" enables adyenTab, while an
            // unrecognized name leaves every gateway tab disabled and the current selection
            // unchanged.
            if (selectedGateway.Equals("triPOS"))
            {
                triPOSTab.Enabled = true;
                tabControl1.SelectedTab = triPOSTab;
            }
            else if (selectedGateway.Equals("3CxPayment"))
            {
                ThreeCPaymentTab.Enabled = true;
                tabControl1.SelectedTab = ThreeCPaymentTab;
            }
            else if (selectedGateway.Equals("FreedomPay"))
            {
                freedomPayTab.Enabled = true;
                tabControl1.SelectedTab = freedomPayTab;
            }
            else if (selectedGateway.Equals("Adyen"))
            {
                adyenTab.Enabled = true;
                tabControl1.SelectedTab = adyenTab;
            }
            else if(selectedGateway.Equals("Windcave"))
            {
                windcaveTab.Enabled = true;
                tabControl1.SelectedTab = windcaveTab;
            }
            selectedTabControl = tabControl1.SelectedTab;
            // Subscribes the Selecting handler so that later clicks on the now-disabled tabs are
            // cancelled.
            tabControl1.Selecting += new TabControlCancelEventHandler(tabControl1_Selecting);
        }

        /// <summary>
        /// Lets the user pick the log folder, starting the browser at the path already in the text
        /// box.
        /// </summary>
        private void ChangeLogfileLocation_Click(object sender, EventArgs e)
        {
            using (var folderDialog = new FolderBrowserDialog())
            {
                folderDialog.SelectedPath = loggingLocationTextBox.Text;
                DialogResult folderResult = folderDialog.ShowDialog();

                // Cancel, or an empty or whitespace-only path, leaves the existing text unchanged.
                if ((folderResult == DialogResult.OK) && !string.IsNullOrWhiteSpace(folderDialog.SelectedPath))
                {
                    loggingLocationTextBox.Text = folderDialog.SelectedPath;
                }
            }
        }

        private void preview_Click(object sender, EventArgs e)
        {
            // Copies the current control values into serviceConfig first, so the preview reflects
            // unsaved edits rather than the loaded file.
            UpdateServiceConfig();
            // Serializes only paymentServiceConfig, not the whole ServiceConfig, as indented JSON.
            string finalVersion = Newtonsoft.Json.JsonConvert.SerializeObject(serviceConfig.paymentServiceConfig, Newtonsoft.Json.Formatting.Indented).ToString();

            //To preview the configuration file with 3CxPayment
            finalVersion = finalVersion.Replace("threeCxPayment", "3CxPayment");

            // If storedValue checkbox is unchecked then globalPaymentServiceSVC is shown as globalPaymentServiceSVCDisabled
            if (!storedValueCheck.Checked)
            {
                // The replacement also hits every longer name or value containing this text; for
                // example, "globalPaymentServiceSVC": becomes "globalPaymentServiceSVCDisabled":.
                finalVersion = finalVersion.Replace("globalPaymentServiceSVC", "globalPaymentServiceSVCDisabled");
            }

            // Shown modally, so the configuration form waits until the preview window is closed.
            ConfigPreviewForm configPreviewForm = new ConfigPreviewForm();
            configPreviewForm.configPreviewBox.Text = finalVersion;
            configPreviewForm.ShowDialog();
        }

        /// <summary>
        /// Updates the GPS status label and can be called from a timer thread.
        /// </summary>
        public void SetGPSConnectivityMessage(string text, Color color)
        {
            if (GpsStatusLabel.InvokeRequired)
            {

                // The callback re-enters this same method on the label's thread, where
                // InvokeRequired is false and the else branch runs.
                SetGPSConnectivityMessageCallback d = new SetGPSConnectivityMessageCallback(SetGPSConnectivityMessage);
                // Invoke is synchronous, so the calling thread waits until the UI thread has
                // applied the update.
                GpsStatusLabel.Invoke(d, [text, color]);
            }
            else
            {
                // When connectivity checking is switched off, incoming messages are dropped and
                // the label keeps its last text.
                if (EnableCheckBox.Checked)
                {
                    GpsStatusLabel.Enabled = true;
                    GpsStatusLabel.Text = text;
                    GpsStatusLabel.ForeColor = color;
                    // A new Roboto 7-point bold font is assigned on every message.
                    GpsStatusLabel.Font = new Font("Roboto", 7, FontStyle.Bold);
                }
            }
        }
    }
}
