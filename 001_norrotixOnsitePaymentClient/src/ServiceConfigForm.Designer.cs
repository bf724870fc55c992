namespace norrotix.OnsitePaymentClient
{
    public partial class ServiceConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.GatewaySelectionComboBox = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.triPOSTab = new System.Windows.Forms.TabPage();
            this.sigThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.laneIDtextBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.promptForSigComboBox = new System.Windows.Forms.ComboBox();
            this.marketCodeComboBox = new System.Windows.Forms.ComboBox();
            this.confirmOriginalAmtCheckBox = new System.Windows.Forms.CheckBox();
            this.SupportGiftCheckBox = new System.Windows.Forms.CheckBox();
            this.allowManualCheckBox = new System.Windows.Forms.CheckBox();
            this.CheckForDuplicatesCheckBox = new System.Windows.Forms.CheckBox();
            this.AllowPartialCheckBox = new System.Windows.Forms.CheckBox();
            this.allowDebitCheckBox = new System.Windows.Forms.CheckBox();
            this.triPosApplicationID = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.triPosContentType = new System.Windows.Forms.TextBox();
            this.triPosServicePort = new System.Windows.Forms.TextBox();
            this.triPosServiceAddress = new System.Windows.Forms.TextBox();
            this.Search = new RoundedBorders.RoundedButton();
            this.triPosConfigFile = new System.Windows.Forms.TextBox();
            this.production = new System.Windows.Forms.GroupBox();
            this.productionReporting = new System.Windows.Forms.TextBox();
            this.productionServices = new System.Windows.Forms.TextBox();
            this.productionTransaction = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.certificationReporting = new System.Windows.Forms.TextBox();
            this.certificationServices = new System.Windows.Forms.TextBox();
            this.certificationTransaction = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ThreeCPaymentTab = new System.Windows.Forms.TabPage();
            this.handShakeCheckBox = new System.Windows.Forms.CheckBox();
            this.pingPinPadCheckBox = new System.Windows.Forms.CheckBox();
            this.merchantIdLabe = new System.Windows.Forms.Label();
            this.ThreeCPaymentPayAtTableGroupBox = new System.Windows.Forms.GroupBox();
            this.payAtTablePortListenerTexBox = new System.Windows.Forms.TextBox();
            this.enablePayAtTableCheckBox = new System.Windows.Forms.CheckBox();
            this.payAtTableIPListenerTexBox = new System.Windows.Forms.TextBox();
            this.payAtTablePortListenerLabel = new System.Windows.Forms.Label();
            this.payAtTableIPListenerLabel = new System.Windows.Forms.Label();
            this.merchantIdTextbox = new System.Windows.Forms.TextBox();
            this.DataLinkComboBox = new System.Windows.Forms.ComboBox();
            this.URLtextBox = new System.Windows.Forms.TextBox();
            this.ChannelComboBox = new System.Windows.Forms.ComboBox();
            this.RequesterLocationIDTextBox = new System.Windows.Forms.TextBox();
            this.TIDtextBox = new System.Windows.Forms.TextBox();
            this.EmvTerminalComboBox = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.freedomPayTab = new System.Windows.Forms.TabPage();
            this.FreedomPayPATBox = new System.Windows.Forms.GroupBox();
            this.FreedomPATEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.FreedomPATPortBox = new System.Windows.Forms.TextBox();
            this.FreedomPATPort = new System.Windows.Forms.Label();
            this.FreedomPATURLLabel = new System.Windows.Forms.Label();
            this.FreedomPATURLBox = new System.Windows.Forms.TextBox();
            this.FreedomPayFileButton = new RoundedBorders.RoundedButton();
            this.FreedomPayPartialAuthCheckBox = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.FreedomPayRequestTimeoutTextBox = new System.Windows.Forms.TextBox();
            this.terminalIDLabel = new System.Windows.Forms.Label();
            this.FreedomPayTerminalIdTextBox = new System.Windows.Forms.TextBox();
            this.fpayPort = new System.Windows.Forms.Label();
            this.FreedomPayPortTextBox = new System.Windows.Forms.TextBox();
            this.FreedomPayWorkstationIDTextBox = new System.Windows.Forms.TextBox();
            this.FreedomPayWorkstationIDLabel = new System.Windows.Forms.Label();
            this.FreedomPayLaneIDTextBox = new System.Windows.Forms.TextBox();
            this.FreedomPayLaneIdLabel = new System.Windows.Forms.Label();
            this.FreedomPayStoreIDTextBox = new System.Windows.Forms.TextBox();
            this.FreedomPayStoreIDLabel = new System.Windows.Forms.Label();
            this.FreedomPayMerchantIDTextbox = new System.Windows.Forms.TextBox();
            this.FreedomPayMerchantIDLabel = new System.Windows.Forms.Label();
            this.FreedomPayURLTextbox = new System.Windows.Forms.TextBox();
            this.freedomPayURLLabel = new System.Windows.Forms.Label();
            this.FreedomPayFileLocationTextBox = new System.Windows.Forms.TextBox();
            this.freedomPayFileLocationLabel = new System.Windows.Forms.Label();
            this.storedValueTab = new System.Windows.Forms.TabPage();
            this.storedValueMerchantIDTextBox = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.storedValuePassportClient = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.storedValueBaseUrl = new System.Windows.Forms.TextBox();
            this.storedValueNorrotixStackTextBox = new System.Windows.Forms.TextBox();
            this.storedValueClientSecretTextBox = new System.Windows.Forms.TextBox();
            this.storedValueClientIdTextBox = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.adyenTab = new System.Windows.Forms.TabPage();
            this.AdyenAllowPartialApprovalCheckBox = new System.Windows.Forms.CheckBox();
            this.AdyenMerchantIdLabel = new System.Windows.Forms.Label();
            this.AdyenMerchantIdTextBox = new System.Windows.Forms.TextBox();
            this.AdyenCurrencyTextBox = new System.Windows.Forms.TextBox();
            this.AdyenCurrencyLabel = new System.Windows.Forms.Label();
            this.AdyenMerchantLabel = new System.Windows.Forms.Label();
            this.AdyenMerchantTextBox = new System.Windows.Forms.TextBox();
            this.AdyenURLTextBox = new System.Windows.Forms.TextBox();
            this.AdyenURLLabel = new System.Windows.Forms.Label();
            this.AdyenEncryptionCredentialGroupBox = new System.Windows.Forms.GroupBox();
            this.AdyenKeyVersionTextBox = new System.Windows.Forms.TextBox();
            this.AdyenKeyVersionLabel = new System.Windows.Forms.Label();
            this.AdyenKeyIdentifierLabel = new System.Windows.Forms.Label();
            this.AdyenKeyPassphraseLabel = new System.Windows.Forms.Label();
            this.AdyenKeyPassphraseTextBox = new System.Windows.Forms.TextBox();
            this.AdyenKeyIdentifierTextBox = new System.Windows.Forms.TextBox();
            this.AdyenEnvironmentComboBox = new System.Windows.Forms.ComboBox();
            this.AdyenTerminalIdTextBox = new System.Windows.Forms.TextBox();
            this.AdyenTerminalIdLabel = new System.Windows.Forms.Label();
            this.AdyenEnvironmentLabel = new System.Windows.Forms.Label();
            this.windcaveTab = new System.Windows.Forms.TabPage();
            this.WindcaveMerchantIdTextbox = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.WindcaveVendorIdTextbox = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.WindcavePOSNameTextbox = new System.Windows.Forms.TextBox();
            this.WindcaveDeviceIdTextbox = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.WindcaveCurrencyTextbox = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.WindcaveStationTextbox = new System.Windows.Forms.TextBox();
            this.WindcaveMaxStatusThreadSecondsTextbox = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.WindcaveAPIKeyTextbox = new System.Windows.Forms.TextBox();
            this.WindcaveAPIUserTextbox = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.WindcaveAPIURLTextbox = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.paymentServicePort = new System.Windows.Forms.TextBox();
            this.preview = new RoundedBorders.RoundedButton();
            this.save = new RoundedBorders.RoundedButton();
            this.label3 = new System.Windows.Forms.Label();
            this.loggingLocationTextBox = new System.Windows.Forms.TextBox();
            this.ChangeLogfileLocation = new RoundedBorders.RoundedButton();
            this.label22 = new System.Windows.Forms.Label();
            this.searchButton1 = new RoundedBorders.RoundedButton();
            this.monitorUtilitytextBox = new System.Windows.Forms.TextBox();
            this.configurationToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.CertificateSubjectNameTextBox = new System.Windows.Forms.TextBox();
            this.OPCMonitorPortTextBox = new System.Windows.Forms.TextBox();
            this.globalPaymentServiceBox = new System.Windows.Forms.GroupBox();
            this.opsLocalFileDaysCtrlLabel = new System.Windows.Forms.Label();
            this.opsLocalFileDaysCtrl = new System.Windows.Forms.NumericUpDown();
            this.OPSPollingIntervalTextBox = new System.Windows.Forms.TextBox();
            this.SaveRequestToOPSCheckBox = new System.Windows.Forms.CheckBox();
            this.GpsConnectivityCheckGroupBox = new System.Windows.Forms.GroupBox();
            this.GpsCheckIntervalTextBox = new System.Windows.Forms.TextBox();
            this.GpsStatusLabel = new System.Windows.Forms.Label();
            this.GpsCheckIntervalLabel = new System.Windows.Forms.Label();
            this.EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.OPSPollingIntervalLabel = new System.Windows.Forms.Label();
            this.storedValueCheck = new System.Windows.Forms.CheckBox();
            this.OPSPollingCheckBox = new System.Windows.Forms.CheckBox();
            this.GPSFailedResponse = new System.Windows.Forms.Label();
            this.GPSSuccessResponse = new System.Windows.Forms.Label();
            this.requestAccessToken = new RoundedBorders.RoundedButton();
            this.label29 = new System.Windows.Forms.Label();
            this.passportClient = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.baseUrl = new System.Windows.Forms.TextBox();
            this.norrotixStackTextBox = new System.Windows.Forms.TextBox();
            this.clientSecretTextBox = new System.Windows.Forms.TextBox();
            this.clientIDtextBox = new System.Windows.Forms.TextBox();
            this.norrotixStackLabel = new System.Windows.Forms.Label();
            this.clientSecretLabel = new System.Windows.Forms.Label();
            this.clientIDLabel = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.TimeoutLabel = new System.Windows.Forms.Label();
            this.TimeoutTextBox = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.opsLogFileDaysCtrl = new System.Windows.Forms.NumericUpDown();
            this.CertificateSubjectNameLabel = new System.Windows.Forms.Label();
            this.OPCMonitorPortLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.triPOSTab.SuspendLayout();
            this.production.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ThreeCPaymentTab.SuspendLayout();
            this.ThreeCPaymentPayAtTableGroupBox.SuspendLayout();
            this.freedomPayTab.SuspendLayout();
            this.FreedomPayPATBox.SuspendLayout();
            this.storedValueTab.SuspendLayout();
            this.adyenTab.SuspendLayout();
            this.AdyenEncryptionCredentialGroupBox.SuspendLayout();
            this.windcaveTab.SuspendLayout();
            this.globalPaymentServiceBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opsLocalFileDaysCtrl)).BeginInit();
            this.GpsConnectivityCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opsLogFileDaysCtrl)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label1.Location = new System.Drawing.Point(57, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Gateway";
            //
            // GatewaySelectionComboBox
            //
            this.GatewaySelectionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.GatewaySelectionComboBox.FormattingEnabled = true;
            this.GatewaySelectionComboBox.Items.AddRange(new object[] {
            "3CxPayment",
            "triPOS",
            "FreedomPay",
            "Adyen",
            "Windcave"});
            this.GatewaySelectionComboBox.Location = new System.Drawing.Point(34, 28);
            this.GatewaySelectionComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.GatewaySelectionComboBox.Name = "GatewaySelectionComboBox";
            this.GatewaySelectionComboBox.Size = new System.Drawing.Size(272, 23);
            this.GatewaySelectionComboBox.TabIndex = 0;
            this.configurationToolTip.SetToolTip(this.GatewaySelectionComboBox, "Credit Card Gateway to Use in PaymentService");
            this.GatewaySelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.GatewaySelectionComboBox_SelectedIndexChanged);
            //
            // tabControl1
            //
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.triPOSTab);
            this.tabControl1.Controls.Add(this.ThreeCPaymentTab);
            this.tabControl1.Controls.Add(this.freedomPayTab);
            this.tabControl1.Controls.Add(this.storedValueTab);
            this.tabControl1.Controls.Add(this.adyenTab);
            this.tabControl1.Controls.Add(this.windcaveTab);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.tabControl1.Location = new System.Drawing.Point(28, 470);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(870, 486);
            this.tabControl1.TabIndex = 4;
            //
            // triPOSTab
            //
            this.triPOSTab.Controls.Add(this.sigThresholdTextBox);
            this.triPOSTab.Controls.Add(this.label25);
            this.triPOSTab.Controls.Add(this.laneIDtextBox);
            this.triPOSTab.Controls.Add(this.label24);
            this.triPOSTab.Controls.Add(this.label23);
            this.triPOSTab.Controls.Add(this.label11);
            this.triPOSTab.Controls.Add(this.promptForSigComboBox);
            this.triPOSTab.Controls.Add(this.marketCodeComboBox);
            this.triPOSTab.Controls.Add(this.confirmOriginalAmtCheckBox);
            this.triPOSTab.Controls.Add(this.SupportGiftCheckBox);
            this.triPOSTab.Controls.Add(this.allowManualCheckBox);
            this.triPOSTab.Controls.Add(this.CheckForDuplicatesCheckBox);
            this.triPOSTab.Controls.Add(this.AllowPartialCheckBox);
            this.triPOSTab.Controls.Add(this.allowDebitCheckBox);
            this.triPOSTab.Controls.Add(this.triPosApplicationID);
            this.triPOSTab.Controls.Add(this.label21);
            this.triPOSTab.Controls.Add(this.triPosContentType);
            this.triPOSTab.Controls.Add(this.triPosServicePort);
            this.triPOSTab.Controls.Add(this.triPosServiceAddress);
            this.triPOSTab.Controls.Add(this.Search);
            this.triPOSTab.Controls.Add(this.triPosConfigFile);
            this.triPOSTab.Controls.Add(this.production);
            this.triPOSTab.Controls.Add(this.groupBox1);
            this.triPOSTab.Controls.Add(this.label14);
            this.triPOSTab.Controls.Add(this.label13);
            this.triPOSTab.Controls.Add(this.label10);
            this.triPOSTab.Controls.Add(this.label9);
            this.triPOSTab.Location = new System.Drawing.Point(4, 24);
            this.triPOSTab.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPOSTab.Name = "triPOSTab";
            this.triPOSTab.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPOSTab.Size = new System.Drawing.Size(862, 458);
            this.triPOSTab.TabIndex = 0;
            this.triPOSTab.Text = "triPOS";
            this.triPOSTab.UseVisualStyleBackColor = true;
            //
            // sigThresholdTextBox
            //
            this.sigThresholdTextBox.Location = new System.Drawing.Point(715, 300);
            this.sigThresholdTextBox.Name = "sigThresholdTextBox";
            this.sigThresholdTextBox.Size = new System.Drawing.Size(121, 21);
            this.sigThresholdTextBox.TabIndex = 29;
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(593, 303);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(121, 15);
            this.label25.TabIndex = 28;
            this.label25.Text = "Signature Threshold:";
            //
            // laneIDtextBox
            //
            this.laneIDtextBox.Location = new System.Drawing.Point(454, 300);
            this.laneIDtextBox.Name = "laneIDtextBox";
            this.laneIDtextBox.Size = new System.Drawing.Size(121, 21);
            this.laneIDtextBox.TabIndex = 27;
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(398, 303);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 15);
            this.label24.TabIndex = 26;
            this.label24.Text = "Lane ID:";
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(588, 266);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(123, 15);
            this.label23.TabIndex = 25;
            this.label23.Text = "Prompt for Signature:";
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(370, 266);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 15);
            this.label11.TabIndex = 24;
            this.label11.Text = "Market Code:";
            //
            // promptForSigComboBox
            //
            this.promptForSigComboBox.DisplayMember = "AutoRental";
            this.promptForSigComboBox.FormattingEnabled = true;
            this.promptForSigComboBox.Items.AddRange(new object[] {
            "Always",
            "Never",
            "UseThreshold"});
            this.promptForSigComboBox.Location = new System.Drawing.Point(715, 263);
            this.promptForSigComboBox.Name = "promptForSigComboBox";
            this.promptForSigComboBox.Size = new System.Drawing.Size(121, 23);
            this.promptForSigComboBox.TabIndex = 23;
            //
            // marketCodeComboBox
            //
            this.marketCodeComboBox.DisplayMember = "AutoRental";
            this.marketCodeComboBox.FormattingEnabled = true;
            this.marketCodeComboBox.Items.AddRange(new object[] {
            "Default",
            "AutoRental",
            "DirectMarketing",
            "ECommerce",
            "FoodRestaurant",
            "HotelLodging",
            "Petroleum",
            "Retail",
            "Qsr"});
            this.marketCodeComboBox.Location = new System.Drawing.Point(454, 263);
            this.marketCodeComboBox.Name = "marketCodeComboBox";
            this.marketCodeComboBox.Size = new System.Drawing.Size(121, 23);
            this.marketCodeComboBox.TabIndex = 22;
            //
            // confirmOriginalAmtCheckBox
            //
            this.confirmOriginalAmtCheckBox.AutoSize = true;
            this.confirmOriginalAmtCheckBox.Location = new System.Drawing.Point(206, 263);
            this.confirmOriginalAmtCheckBox.Name = "confirmOriginalAmtCheckBox";
            this.confirmOriginalAmtCheckBox.Size = new System.Drawing.Size(142, 19);
            this.confirmOriginalAmtCheckBox.TabIndex = 21;
            this.confirmOriginalAmtCheckBox.Text = "Confirm Original Amt";
            this.confirmOriginalAmtCheckBox.UseVisualStyleBackColor = true;
            //
            // SupportGiftCheckBox
            //
            this.SupportGiftCheckBox.AutoSize = true;
            this.SupportGiftCheckBox.Location = new System.Drawing.Point(206, 287);
            this.SupportGiftCheckBox.Name = "SupportGiftCheckBox";
            this.SupportGiftCheckBox.Size = new System.Drawing.Size(128, 19);
            this.SupportGiftCheckBox.TabIndex = 20;
            this.SupportGiftCheckBox.Text = "Support Gift Cards";
            this.SupportGiftCheckBox.UseVisualStyleBackColor = true;
            //
            // allowManualCheckBox
            //
            this.allowManualCheckBox.AutoSize = true;
            this.allowManualCheckBox.Location = new System.Drawing.Point(206, 309);
            this.allowManualCheckBox.Name = "allowManualCheckBox";
            this.allowManualCheckBox.Size = new System.Drawing.Size(133, 19);
            this.allowManualCheckBox.TabIndex = 19;
            this.allowManualCheckBox.Text = "Allow Manual Entry";
            this.allowManualCheckBox.UseVisualStyleBackColor = true;
            //
            // CheckForDuplicatesCheckBox
            //
            this.CheckForDuplicatesCheckBox.AutoSize = true;
            this.CheckForDuplicatesCheckBox.Location = new System.Drawing.Point(39, 311);
            this.CheckForDuplicatesCheckBox.Name = "CheckForDuplicatesCheckBox";
            this.CheckForDuplicatesCheckBox.Size = new System.Drawing.Size(141, 19);
            this.CheckForDuplicatesCheckBox.TabIndex = 18;
            this.CheckForDuplicatesCheckBox.Text = "Check for Duplicates";
            this.CheckForDuplicatesCheckBox.UseVisualStyleBackColor = true;
            //
            // AllowPartialCheckBox
            //
            this.AllowPartialCheckBox.AutoSize = true;
            this.AllowPartialCheckBox.Location = new System.Drawing.Point(38, 287);
            this.AllowPartialCheckBox.Name = "AllowPartialCheckBox";
            this.AllowPartialCheckBox.Size = new System.Drawing.Size(146, 19);
            this.AllowPartialCheckBox.TabIndex = 17;
            this.AllowPartialCheckBox.Text = "Allow Partial Approval";
            this.AllowPartialCheckBox.UseVisualStyleBackColor = true;
            //
            // allowDebitCheckBox
            //
            this.allowDebitCheckBox.AutoSize = true;
            this.allowDebitCheckBox.Location = new System.Drawing.Point(39, 263);
            this.allowDebitCheckBox.Name = "allowDebitCheckBox";
            this.allowDebitCheckBox.Size = new System.Drawing.Size(90, 19);
            this.allowDebitCheckBox.TabIndex = 16;
            this.allowDebitCheckBox.Text = "Allow Debit";
            this.allowDebitCheckBox.UseVisualStyleBackColor = true;
            //
            // triPosApplicationID
            //
            this.triPosApplicationID.Location = new System.Drawing.Point(377, 93);
            this.triPosApplicationID.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPosApplicationID.Name = "triPosApplicationID";
            this.triPosApplicationID.Size = new System.Drawing.Size(116, 21);
            this.triPosApplicationID.TabIndex = 5;
            this.configurationToolTip.SetToolTip(this.triPosApplicationID, "Application ID assigned by Vantiv");
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(284, 97);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(82, 15);
            this.label21.TabIndex = 15;
            this.label21.Text = "Application ID";
            //
            // triPosContentType
            //
            this.triPosContentType.Location = new System.Drawing.Point(144, 93);
            this.triPosContentType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPosContentType.Name = "triPosContentType";
            this.triPosContentType.Size = new System.Drawing.Size(116, 21);
            this.triPosContentType.TabIndex = 4;
            this.configurationToolTip.SetToolTip(this.triPosContentType, "Format of returned content");
            //
            // triPosServicePort
            //
            this.triPosServicePort.Location = new System.Drawing.Point(550, 51);
            this.triPosServicePort.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPosServicePort.Name = "triPosServicePort";
            this.triPosServicePort.Size = new System.Drawing.Size(134, 21);
            this.triPosServicePort.TabIndex = 3;
            this.configurationToolTip.SetToolTip(this.triPosServicePort, "Port where TriPOS is running");
            //
            // triPosServiceAddress
            //
            this.triPosServiceAddress.Location = new System.Drawing.Point(144, 54);
            this.triPosServiceAddress.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPosServiceAddress.Name = "triPosServiceAddress";
            this.triPosServiceAddress.Size = new System.Drawing.Size(352, 21);
            this.triPosServiceAddress.TabIndex = 2;
            this.configurationToolTip.SetToolTip(this.triPosServiceAddress, "Address of the machine running TriPOS");
            //
            // Search
            //
            this.Search.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.Search.ForeColor = System.Drawing.Color.White;
            this.Search.Location = new System.Drawing.Point(512, 13);
            this.Search.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(88, 25);
            this.Search.TabIndex = 1;
            this.Search.Text = "Search";
            this.Search.UseVisualStyleBackColor = false;
            this.Search.Click += new System.EventHandler(this.Search_Click);
            //
            // triPosConfigFile
            //
            this.triPosConfigFile.Location = new System.Drawing.Point(144, 16);
            this.triPosConfigFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.triPosConfigFile.Name = "triPosConfigFile";
            this.triPosConfigFile.Size = new System.Drawing.Size(350, 21);
            this.triPosConfigFile.TabIndex = 0;
            this.configurationToolTip.SetToolTip(this.triPosConfigFile, "Location of the TriPOS Configuration file");
            //
            // production
            //
            this.production.Controls.Add(this.productionReporting);
            this.production.Controls.Add(this.productionServices);
            this.production.Controls.Add(this.productionTransaction);
            this.production.Controls.Add(this.label15);
            this.production.Controls.Add(this.label19);
            this.production.Controls.Add(this.label20);
            this.production.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.production.Location = new System.Drawing.Point(27, 127);
            this.production.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.production.Name = "production";
            this.production.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.production.Size = new System.Drawing.Size(404, 117);
            this.production.TabIndex = 6;
            this.production.TabStop = false;
            this.production.Text = "TriPos:XmlXsds Production";
            this.configurationToolTip.SetToolTip(this.production, "URLs to use in Vantiv Production environment");
            //
            // productionReporting
            //
            this.productionReporting.Location = new System.Drawing.Point(96, 77);
            this.productionReporting.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.productionReporting.Name = "productionReporting";
            this.productionReporting.Size = new System.Drawing.Size(286, 21);
            this.productionReporting.TabIndex = 2;
            //
            // productionServices
            //
            this.productionServices.Location = new System.Drawing.Point(96, 51);
            this.productionServices.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.productionServices.Name = "productionServices";
            this.productionServices.Size = new System.Drawing.Size(286, 21);
            this.productionServices.TabIndex = 1;
            //
            // productionTransaction
            //
            this.productionTransaction.Location = new System.Drawing.Point(96, 25);
            this.productionTransaction.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.productionTransaction.Name = "productionTransaction";
            this.productionTransaction.Size = new System.Drawing.Size(286, 21);
            this.productionTransaction.TabIndex = 0;
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label15.Location = new System.Drawing.Point(26, 80);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 15);
            this.label15.TabIndex = 7;
            this.label15.Text = "Reporting:";
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label19.Location = new System.Drawing.Point(31, 57);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 15);
            this.label19.TabIndex = 6;
            this.label19.Text = "Services:";
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label20.Location = new System.Drawing.Point(12, 28);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(74, 15);
            this.label20.TabIndex = 5;
            this.label20.Text = "Transaction:";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.certificationReporting);
            this.groupBox1.Controls.Add(this.certificationServices);
            this.groupBox1.Controls.Add(this.certificationTransaction);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.groupBox1.Location = new System.Drawing.Point(454, 127);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(404, 117);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TriPos:XmlXsds Certification";
            this.configurationToolTip.SetToolTip(this.groupBox1, "URLs to use in Vantiv Certification Environment");
            //
            // certificationReporting
            //
            this.certificationReporting.Location = new System.Drawing.Point(96, 77);
            this.certificationReporting.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.certificationReporting.Name = "certificationReporting";
            this.certificationReporting.Size = new System.Drawing.Size(286, 21);
            this.certificationReporting.TabIndex = 2;
            //
            // certificationServices
            //
            this.certificationServices.Location = new System.Drawing.Point(96, 51);
            this.certificationServices.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.certificationServices.Name = "certificationServices";
            this.certificationServices.Size = new System.Drawing.Size(286, 21);
            this.certificationServices.TabIndex = 1;
            //
            // certificationTransaction
            //
            this.certificationTransaction.Location = new System.Drawing.Point(96, 25);
            this.certificationTransaction.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.certificationTransaction.Name = "certificationTransaction";
            this.certificationTransaction.Size = new System.Drawing.Size(286, 21);
            this.certificationTransaction.TabIndex = 0;
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label18.Location = new System.Drawing.Point(26, 83);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 15);
            this.label18.TabIndex = 7;
            this.label18.Text = "Reporting:";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label17.Location = new System.Drawing.Point(31, 57);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 15);
            this.label17.TabIndex = 6;
            this.label17.Text = "Services:";
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label16.Location = new System.Drawing.Point(12, 28);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 15);
            this.label16.TabIndex = 5;
            this.label16.Text = "Transaction:";
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label14.Location = new System.Drawing.Point(49, 97);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 15);
            this.label14.TabIndex = 3;
            this.label14.Text = "Content Type:";
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label13.Location = new System.Drawing.Point(23, 21);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 15);
            this.label13.TabIndex = 2;
            this.label13.Text = "TriPOS Config File:";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label10.Location = new System.Drawing.Point(509, 55);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 15);
            this.label10.TabIndex = 1;
            this.label10.Text = "Port:";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(79, 55);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 15);
            this.label9.TabIndex = 0;
            this.label9.Text = "Address:";
            //
            // ThreeCPaymentTab
            //
            this.ThreeCPaymentTab.Controls.Add(this.handShakeCheckBox);
            this.ThreeCPaymentTab.Controls.Add(this.pingPinPadCheckBox);
            this.ThreeCPaymentTab.Controls.Add(this.merchantIdLabe);
            this.ThreeCPaymentTab.Controls.Add(this.ThreeCPaymentPayAtTableGroupBox);
            this.ThreeCPaymentTab.Controls.Add(this.merchantIdTextbox);
            this.ThreeCPaymentTab.Controls.Add(this.DataLinkComboBox);
            this.ThreeCPaymentTab.Controls.Add(this.URLtextBox);
            this.ThreeCPaymentTab.Controls.Add(this.ChannelComboBox);
            this.ThreeCPaymentTab.Controls.Add(this.RequesterLocationIDTextBox);
            this.ThreeCPaymentTab.Controls.Add(this.TIDtextBox);
            this.ThreeCPaymentTab.Controls.Add(this.EmvTerminalComboBox);
            this.ThreeCPaymentTab.Controls.Add(this.label12);
            this.ThreeCPaymentTab.Controls.Add(this.label8);
            this.ThreeCPaymentTab.Controls.Add(this.label7);
            this.ThreeCPaymentTab.Controls.Add(this.label6);
            this.ThreeCPaymentTab.Controls.Add(this.label5);
            this.ThreeCPaymentTab.Controls.Add(this.label4);
            this.ThreeCPaymentTab.Location = new System.Drawing.Point(4, 24);
            this.ThreeCPaymentTab.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ThreeCPaymentTab.Name = "ThreeCPaymentTab";
            this.ThreeCPaymentTab.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ThreeCPaymentTab.Size = new System.Drawing.Size(862, 458);
            this.ThreeCPaymentTab.TabIndex = 1;
            this.ThreeCPaymentTab.Text = "3C Payment";
            this.ThreeCPaymentTab.UseVisualStyleBackColor = true;
            //
            // handShakeCheckBox
            //
            this.handShakeCheckBox.AutoSize = true;
            this.handShakeCheckBox.Location = new System.Drawing.Point(124, 256);
            this.handShakeCheckBox.Name = "handShakeCheckBox";
            this.handShakeCheckBox.Size = new System.Drawing.Size(117, 19);
            this.handShakeCheckBox.TabIndex = 27;
            this.handShakeCheckBox.Text = "Use Handshake";
            this.handShakeCheckBox.UseVisualStyleBackColor = true;
            //
            // pingPinPadCheckBox
            //
            this.pingPinPadCheckBox.AutoSize = true;
            this.pingPinPadCheckBox.Location = new System.Drawing.Point(122, 289);
            this.pingPinPadCheckBox.Name = "pingPinPadCheckBox";
            this.pingPinPadCheckBox.Size = new System.Drawing.Size(180, 19);
            this.pingPinPadCheckBox.TabIndex = 26;
            this.pingPinPadCheckBox.Text = "Get PIN pad staus with Ping";
            this.pingPinPadCheckBox.UseVisualStyleBackColor = true;
            //
            // merchantIdLabe
            //
            this.merchantIdLabe.AutoSize = true;
            this.merchantIdLabe.Location = new System.Drawing.Point(90, 226);
            this.merchantIdLabe.Name = "merchantIdLabe";
            this.merchantIdLabe.Size = new System.Drawing.Size(75, 15);
            this.merchantIdLabe.TabIndex = 14;
            this.merchantIdLabe.Text = "Merchant Id:";
            //
            // ThreeCPaymentPayAtTableGroupBox
            //
            this.ThreeCPaymentPayAtTableGroupBox.Controls.Add(this.payAtTablePortListenerTexBox);
            this.ThreeCPaymentPayAtTableGroupBox.Controls.Add(this.enablePayAtTableCheckBox);
            this.ThreeCPaymentPayAtTableGroupBox.Controls.Add(this.payAtTableIPListenerTexBox);
            this.ThreeCPaymentPayAtTableGroupBox.Controls.Add(this.payAtTablePortListenerLabel);
            this.ThreeCPaymentPayAtTableGroupBox.Controls.Add(this.payAtTableIPListenerLabel);
            this.ThreeCPaymentPayAtTableGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.ThreeCPaymentPayAtTableGroupBox.Location = new System.Drawing.Point(447, 138);
            this.ThreeCPaymentPayAtTableGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ThreeCPaymentPayAtTableGroupBox.Name = "ThreeCPaymentPayAtTableGroupBox";
            this.ThreeCPaymentPayAtTableGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ThreeCPaymentPayAtTableGroupBox.Size = new System.Drawing.Size(322, 117);
            this.ThreeCPaymentPayAtTableGroupBox.TabIndex = 25;
            this.ThreeCPaymentPayAtTableGroupBox.TabStop = false;
            this.ThreeCPaymentPayAtTableGroupBox.Text = "3C Payment: Pay@Table";
            this.configurationToolTip.SetToolTip(this.ThreeCPaymentPayAtTableGroupBox, "URLs to use in Vantiv Production environment");
            //
            // payAtTablePortListenerTexBox
            //
            this.payAtTablePortListenerTexBox.Location = new System.Drawing.Point(91, 23);
            this.payAtTablePortListenerTexBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.payAtTablePortListenerTexBox.Name = "payAtTablePortListenerTexBox";
            this.payAtTablePortListenerTexBox.Size = new System.Drawing.Size(221, 21);
            this.payAtTablePortListenerTexBox.TabIndex = 24;
            this.configurationToolTip.SetToolTip(this.payAtTablePortListenerTexBox, "The EMV Terminal ID");
            this.payAtTablePortListenerTexBox.TextChanged += new System.EventHandler(this.payAtTablePortListenerTexBox_TextChanged);
            //
            // enablePayAtTableCheckBox
            //
            this.enablePayAtTableCheckBox.AutoSize = true;
            this.enablePayAtTableCheckBox.Location = new System.Drawing.Point(94, 87);
            this.enablePayAtTableCheckBox.Name = "enablePayAtTableCheckBox";
            this.enablePayAtTableCheckBox.Size = new System.Drawing.Size(134, 19);
            this.enablePayAtTableCheckBox.TabIndex = 22;
            this.enablePayAtTableCheckBox.Text = "Enable Pay@Table";
            this.enablePayAtTableCheckBox.UseVisualStyleBackColor = true;
            //
            // payAtTableIPListenerTexBox
            //
            this.payAtTableIPListenerTexBox.Location = new System.Drawing.Point(91, 51);
            this.payAtTableIPListenerTexBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.payAtTableIPListenerTexBox.Name = "payAtTableIPListenerTexBox";
            this.payAtTableIPListenerTexBox.Size = new System.Drawing.Size(221, 21);
            this.payAtTableIPListenerTexBox.TabIndex = 1;
            //
            // payAtTablePortListenerLabel
            //
            this.payAtTablePortListenerLabel.AutoSize = true;
            this.payAtTablePortListenerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.payAtTablePortListenerLabel.Location = new System.Drawing.Point(8, 26);
            this.payAtTablePortListenerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.payAtTablePortListenerLabel.Name = "payAtTablePortListenerLabel";
            this.payAtTablePortListenerLabel.Size = new System.Drawing.Size(79, 15);
            this.payAtTablePortListenerLabel.TabIndex = 23;
            this.payAtTablePortListenerLabel.Text = "Port Listener:";
            //
            // payAtTableIPListenerLabel
            //
            this.payAtTableIPListenerLabel.AutoSize = true;
            this.payAtTableIPListenerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.payAtTableIPListenerLabel.Location = new System.Drawing.Point(15, 53);
            this.payAtTableIPListenerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.payAtTableIPListenerLabel.Name = "payAtTableIPListenerLabel";
            this.payAtTableIPListenerLabel.Size = new System.Drawing.Size(68, 15);
            this.payAtTableIPListenerLabel.TabIndex = 6;
            this.payAtTableIPListenerLabel.Text = "IP Listener:";
            //
            // merchantIdTextbox
            //
            this.merchantIdTextbox.Location = new System.Drawing.Point(170, 222);
            this.merchantIdTextbox.Name = "merchantIdTextbox";
            this.merchantIdTextbox.Size = new System.Drawing.Size(166, 21);
            this.merchantIdTextbox.TabIndex = 13;
            //
            // DataLinkComboBox
            //
            this.DataLinkComboBox.FormattingEnabled = true;
            this.DataLinkComboBox.Items.AddRange(new object[] {
            "DataLink",
            "DataLinkThales",
            "DataLinkDesigna",
            "DataLinkIngenicoSpain",
            "DataLinkStkEtxAckLrc",
            "DataLinkIngenico19450Italy",
            "DataLinkcCredit",
            "DataLinkStxEtxNoAckCrc",
            "DataLinkStxEtxNoAckNoLrc",
            "DataLinkStxEtxCrcSendAckSeqCounter",
            "DataLinkStxEtxCrcSendAck"});
            this.DataLinkComboBox.Location = new System.Drawing.Point(170, 177);
            this.DataLinkComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.DataLinkComboBox.Name = "DataLinkComboBox";
            this.DataLinkComboBox.Size = new System.Drawing.Size(166, 23);
            this.DataLinkComboBox.TabIndex = 16;
            //
            // URLtextBox
            //
            this.URLtextBox.Location = new System.Drawing.Point(591, 88);
            this.URLtextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.URLtextBox.Name = "URLtextBox";
            this.URLtextBox.Size = new System.Drawing.Size(166, 21);
            this.URLtextBox.TabIndex = 14;
            this.configurationToolTip.SetToolTip(this.URLtextBox, "Address and Port of the PIN pad");
            //
            // ChannelComboBox
            //
            this.ChannelComboBox.FormattingEnabled = true;
            this.ChannelComboBox.Items.AddRange(new object[] {
            "ClientSocket",
            "ClientSocketSSL",
            "ComPort",
            "ClientHttp",
            "ClientHttps",
            "ServerSocket",
            "ServerSocketSSL",
            "ServerHttp",
            "ServerHttpSSL"});
            this.ChannelComboBox.Location = new System.Drawing.Point(170, 133);
            this.ChannelComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChannelComboBox.Name = "ChannelComboBox";
            this.ChannelComboBox.Size = new System.Drawing.Size(166, 23);
            this.ChannelComboBox.TabIndex = 13;
            this.configurationToolTip.SetToolTip(this.ChannelComboBox, "The Communication Method");
            //
            // RequesterLocationIDTextBox
            //
            this.RequesterLocationIDTextBox.Location = new System.Drawing.Point(591, 43);
            this.RequesterLocationIDTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RequesterLocationIDTextBox.Name = "RequesterLocationIDTextBox";
            this.RequesterLocationIDTextBox.Size = new System.Drawing.Size(166, 21);
            this.RequesterLocationIDTextBox.TabIndex = 12;
            this.configurationToolTip.SetToolTip(this.RequesterLocationIDTextBox, "A reference to the requester’s location making this request");
            //
            // TIDtextBox
            //
            this.TIDtextBox.Location = new System.Drawing.Point(170, 88);
            this.TIDtextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TIDtextBox.Name = "TIDtextBox";
            this.TIDtextBox.Size = new System.Drawing.Size(166, 21);
            this.TIDtextBox.TabIndex = 11;
            this.configurationToolTip.SetToolTip(this.TIDtextBox, "The EMV Terminal ID");
            //
            // EmvTerminalComboBox
            //
            this.EmvTerminalComboBox.FormattingEnabled = true;
            this.EmvTerminalComboBox.Items.AddRange(new object[] {
            "DirectUnique",
            "DirectTerminal",
            "DirectList"});
            this.EmvTerminalComboBox.Location = new System.Drawing.Point(170, 44);
            this.EmvTerminalComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.EmvTerminalComboBox.Name = "EmvTerminalComboBox";
            this.EmvTerminalComboBox.Size = new System.Drawing.Size(166, 23);
            this.EmvTerminalComboBox.TabIndex = 10;
            this.configurationToolTip.SetToolTip(this.EmvTerminalComboBox, "The EMV scenario to use\r\n");
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label12.Location = new System.Drawing.Point(109, 179);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 15);
            this.label12.TabIndex = 9;
            this.label12.Text = "DataLink:";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label8.Location = new System.Drawing.Point(550, 92);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 15);
            this.label8.TabIndex = 5;
            this.label8.Text = "URL:";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label7.Location = new System.Drawing.Point(114, 138);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 15);
            this.label7.TabIndex = 4;
            this.label7.Text = "Channel:";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label6.Location = new System.Drawing.Point(447, 46);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 15);
            this.label6.TabIndex = 3;
            this.label6.Text = "Requester Location ID:";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label5.Location = new System.Drawing.Point(139, 93);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "TID:";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label4.Location = new System.Drawing.Point(82, 50);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = "EMV Terminal:";
            //
            // freedomPayTab
            //
            this.freedomPayTab.Controls.Add(this.FreedomPayPATBox);
            this.freedomPayTab.Controls.Add(this.FreedomPayFileButton);
            this.freedomPayTab.Controls.Add(this.FreedomPayPartialAuthCheckBox);
            this.freedomPayTab.Controls.Add(this.label30);
            this.freedomPayTab.Controls.Add(this.FreedomPayRequestTimeoutTextBox);
            this.freedomPayTab.Controls.Add(this.terminalIDLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayTerminalIdTextBox);
            this.freedomPayTab.Controls.Add(this.fpayPort);
            this.freedomPayTab.Controls.Add(this.FreedomPayPortTextBox);
            this.freedomPayTab.Controls.Add(this.FreedomPayWorkstationIDTextBox);
            this.freedomPayTab.Controls.Add(this.FreedomPayWorkstationIDLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayLaneIDTextBox);
            this.freedomPayTab.Controls.Add(this.FreedomPayLaneIdLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayStoreIDTextBox);
            this.freedomPayTab.Controls.Add(this.FreedomPayStoreIDLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayMerchantIDTextbox);
            this.freedomPayTab.Controls.Add(this.FreedomPayMerchantIDLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayURLTextbox);
            this.freedomPayTab.Controls.Add(this.freedomPayURLLabel);
            this.freedomPayTab.Controls.Add(this.FreedomPayFileLocationTextBox);
            this.freedomPayTab.Controls.Add(this.freedomPayFileLocationLabel);
            this.freedomPayTab.Location = new System.Drawing.Point(4, 24);
            this.freedomPayTab.Name = "freedomPayTab";
            this.freedomPayTab.Padding = new System.Windows.Forms.Padding(3);
            this.freedomPayTab.Size = new System.Drawing.Size(862, 458);
            this.freedomPayTab.TabIndex = 2;
            this.freedomPayTab.Text = "FreedomPay";
            this.freedomPayTab.UseVisualStyleBackColor = true;
            this.freedomPayTab.Click += new System.EventHandler(this.freedomPayTab_Click);
            //
            // FreedomPayPATBox
            //
            this.FreedomPayPATBox.Controls.Add(this.FreedomPATEnableCheckBox);
            this.FreedomPayPATBox.Controls.Add(this.FreedomPATPortBox);
            this.FreedomPayPATBox.Controls.Add(this.FreedomPATPort);
            this.FreedomPayPATBox.Controls.Add(this.FreedomPATURLLabel);
            this.FreedomPayPATBox.Controls.Add(this.FreedomPATURLBox);
            this.FreedomPayPATBox.Location = new System.Drawing.Point(343, 280);
            this.FreedomPayPATBox.Name = "FreedomPayPATBox";
            this.FreedomPayPATBox.Size = new System.Drawing.Size(504, 168);
            this.FreedomPayPATBox.TabIndex = 19;
            this.FreedomPayPATBox.TabStop = false;
            this.FreedomPayPATBox.Text = "Freedompay: PayAtTable";
            this.FreedomPayPATBox.Enter += new System.EventHandler(this.FreedomPayPATBox_Enter);
            //
            // FreedomPATEnableCheckBox
            //
            this.FreedomPATEnableCheckBox.AutoSize = true;
            this.FreedomPATEnableCheckBox.Location = new System.Drawing.Point(28, 139);
            this.FreedomPATEnableCheckBox.Name = "FreedomPATEnableCheckBox";
            this.FreedomPATEnableCheckBox.Size = new System.Drawing.Size(134, 19);
            this.FreedomPATEnableCheckBox.TabIndex = 13;
            this.FreedomPATEnableCheckBox.Text = "Enable Pay@Table";
            this.FreedomPATEnableCheckBox.UseVisualStyleBackColor = true;
            //
            // FreedomPATPortBox
            //
            this.FreedomPATPortBox.Location = new System.Drawing.Point(156, 92);
            this.FreedomPATPortBox.Name = "FreedomPATPortBox";
            this.FreedomPATPortBox.Size = new System.Drawing.Size(214, 21);
            this.FreedomPATPortBox.TabIndex = 12;
            //
            // FreedomPATPort
            //
            this.FreedomPATPort.AutoSize = true;
            this.FreedomPATPort.Location = new System.Drawing.Point(28, 99);
            this.FreedomPATPort.Name = "FreedomPATPort";
            this.FreedomPATPort.Size = new System.Drawing.Size(29, 15);
            this.FreedomPATPort.TabIndex = 2;
            this.FreedomPATPort.Text = "Port";
            //
            // FreedomPATURLLabel
            //
            this.FreedomPATURLLabel.AutoSize = true;
            this.FreedomPATURLLabel.Location = new System.Drawing.Point(28, 47);
            this.FreedomPATURLLabel.Name = "FreedomPATURLLabel";
            this.FreedomPATURLLabel.Size = new System.Drawing.Size(79, 15);
            this.FreedomPATURLLabel.TabIndex = 1;
            this.FreedomPATURLLabel.Text = "URL Address";
            //
            // FreedomPATURLBox
            //
            this.FreedomPATURLBox.Location = new System.Drawing.Point(156, 40);
            this.FreedomPATURLBox.Name = "FreedomPATURLBox";
            this.FreedomPATURLBox.Size = new System.Drawing.Size(214, 21);
            this.FreedomPATURLBox.TabIndex = 0;
            //
            // FreedomPayFileButton
            //
            this.FreedomPayFileButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.FreedomPayFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FreedomPayFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.FreedomPayFileButton.ForeColor = System.Drawing.Color.White;
            this.FreedomPayFileButton.Location = new System.Drawing.Point(680, 38);
            this.FreedomPayFileButton.Name = "FreedomPayFileButton";
            this.FreedomPayFileButton.Size = new System.Drawing.Size(88, 25);
            this.FreedomPayFileButton.TabIndex = 12;
            this.FreedomPayFileButton.Text = "Search";
            this.FreedomPayFileButton.UseVisualStyleBackColor = false;
            this.FreedomPayFileButton.Click += new System.EventHandler(this.FreedomPayFileButton_Click);
            //
            // FreedomPayPartialAuthCheckBox
            //
            this.FreedomPayPartialAuthCheckBox.AutoSize = true;
            this.FreedomPayPartialAuthCheckBox.Location = new System.Drawing.Point(102, 280);
            this.FreedomPayPartialAuthCheckBox.Name = "FreedomPayPartialAuthCheckBox";
            this.FreedomPayPartialAuthCheckBox.Size = new System.Drawing.Size(176, 19);
            this.FreedomPayPartialAuthCheckBox.TabIndex = 18;
            this.FreedomPayPartialAuthCheckBox.Text = "Allow Partial Authorizations";
            this.FreedomPayPartialAuthCheckBox.UseVisualStyleBackColor = true;
            //
            // label30
            //
            this.label30.Location = new System.Drawing.Point(10, 192);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(224, 19);
            this.label30.TabIndex = 17;
            this.label30.Text = "Request Timeout (Milliseconds)";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayRequestTimeoutTextBox
            //
            this.FreedomPayRequestTimeoutTextBox.Location = new System.Drawing.Point(249, 185);
            this.FreedomPayRequestTimeoutTextBox.Name = "FreedomPayRequestTimeoutTextBox";
            this.FreedomPayRequestTimeoutTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayRequestTimeoutTextBox.TabIndex = 16;
            //
            // terminalIDLabel
            //
            this.terminalIDLabel.Location = new System.Drawing.Point(431, 242);
            this.terminalIDLabel.Name = "terminalIDLabel";
            this.terminalIDLabel.Size = new System.Drawing.Size(86, 19);
            this.terminalIDLabel.TabIndex = 15;
            this.terminalIDLabel.Text = "Terminal ID";
            this.terminalIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayTerminalIdTextBox
            //
            this.FreedomPayTerminalIdTextBox.Location = new System.Drawing.Point(533, 235);
            this.FreedomPayTerminalIdTextBox.Name = "FreedomPayTerminalIdTextBox";
            this.FreedomPayTerminalIdTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayTerminalIdTextBox.TabIndex = 14;
            //
            // fpayPort
            //
            this.fpayPort.Location = new System.Drawing.Point(53, 142);
            this.fpayPort.Name = "fpayPort";
            this.fpayPort.Size = new System.Drawing.Size(183, 19);
            this.fpayPort.TabIndex = 13;
            this.fpayPort.Text = "   Port";
            this.fpayPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayPortTextBox
            //
            this.FreedomPayPortTextBox.Location = new System.Drawing.Point(249, 135);
            this.FreedomPayPortTextBox.Name = "FreedomPayPortTextBox";
            this.FreedomPayPortTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayPortTextBox.TabIndex = 12;
            //
            // FreedomPayWorkstationIDTextBox
            //
            this.FreedomPayWorkstationIDTextBox.Location = new System.Drawing.Point(249, 235);
            this.FreedomPayWorkstationIDTextBox.Name = "FreedomPayWorkstationIDTextBox";
            this.FreedomPayWorkstationIDTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayWorkstationIDTextBox.TabIndex = 11;
            //
            // FreedomPayWorkstationIDLabel
            //
            this.FreedomPayWorkstationIDLabel.Location = new System.Drawing.Point(127, 242);
            this.FreedomPayWorkstationIDLabel.Name = "FreedomPayWorkstationIDLabel";
            this.FreedomPayWorkstationIDLabel.Size = new System.Drawing.Size(109, 19);
            this.FreedomPayWorkstationIDLabel.TabIndex = 10;
            this.FreedomPayWorkstationIDLabel.Text = "Workstation ID";
            this.FreedomPayWorkstationIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayLaneIDTextBox
            //
            this.FreedomPayLaneIDTextBox.Location = new System.Drawing.Point(533, 185);
            this.FreedomPayLaneIDTextBox.Name = "FreedomPayLaneIDTextBox";
            this.FreedomPayLaneIDTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayLaneIDTextBox.TabIndex = 9;
            //
            // FreedomPayLaneIdLabel
            //
            this.FreedomPayLaneIdLabel.Location = new System.Drawing.Point(458, 192);
            this.FreedomPayLaneIdLabel.Name = "FreedomPayLaneIdLabel";
            this.FreedomPayLaneIdLabel.Size = new System.Drawing.Size(59, 19);
            this.FreedomPayLaneIdLabel.TabIndex = 8;
            this.FreedomPayLaneIdLabel.Text = "Lane ID";
            this.FreedomPayLaneIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayStoreIDTextBox
            //
            this.FreedomPayStoreIDTextBox.Location = new System.Drawing.Point(533, 135);
            this.FreedomPayStoreIDTextBox.Name = "FreedomPayStoreIDTextBox";
            this.FreedomPayStoreIDTextBox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayStoreIDTextBox.TabIndex = 7;
            //
            // FreedomPayStoreIDLabel
            //
            this.FreedomPayStoreIDLabel.Location = new System.Drawing.Point(454, 142);
            this.FreedomPayStoreIDLabel.Name = "FreedomPayStoreIDLabel";
            this.FreedomPayStoreIDLabel.Size = new System.Drawing.Size(63, 19);
            this.FreedomPayStoreIDLabel.TabIndex = 6;
            this.FreedomPayStoreIDLabel.Text = "Store ID";
            this.FreedomPayStoreIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayMerchantIDTextbox
            //
            this.FreedomPayMerchantIDTextbox.Location = new System.Drawing.Point(533, 85);
            this.FreedomPayMerchantIDTextbox.Name = "FreedomPayMerchantIDTextbox";
            this.FreedomPayMerchantIDTextbox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayMerchantIDTextbox.TabIndex = 5;
            //
            // FreedomPayMerchantIDLabel
            //
            this.FreedomPayMerchantIDLabel.Location = new System.Drawing.Point(431, 92);
            this.FreedomPayMerchantIDLabel.Name = "FreedomPayMerchantIDLabel";
            this.FreedomPayMerchantIDLabel.Size = new System.Drawing.Size(90, 19);
            this.FreedomPayMerchantIDLabel.TabIndex = 4;
            this.FreedomPayMerchantIDLabel.Text = "Merchant ID";
            this.FreedomPayMerchantIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayURLTextbox
            //
            this.FreedomPayURLTextbox.Location = new System.Drawing.Point(249, 85);
            this.FreedomPayURLTextbox.Name = "FreedomPayURLTextbox";
            this.FreedomPayURLTextbox.Size = new System.Drawing.Size(125, 21);
            this.FreedomPayURLTextbox.TabIndex = 3;
            //
            // freedomPayURLLabel
            //
            this.freedomPayURLLabel.Location = new System.Drawing.Point(141, 92);
            this.freedomPayURLLabel.Name = "freedomPayURLLabel";
            this.freedomPayURLLabel.Size = new System.Drawing.Size(95, 19);
            this.freedomPayURLLabel.TabIndex = 2;
            this.freedomPayURLLabel.Text = "URL Address";
            this.freedomPayURLLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FreedomPayFileLocationTextBox
            //
            this.FreedomPayFileLocationTextBox.Location = new System.Drawing.Point(249, 35);
            this.FreedomPayFileLocationTextBox.Name = "FreedomPayFileLocationTextBox";
            this.FreedomPayFileLocationTextBox.Size = new System.Drawing.Size(409, 21);
            this.FreedomPayFileLocationTextBox.TabIndex = 1;
            //
            // freedomPayFileLocationLabel
            //
            this.freedomPayFileLocationLabel.Location = new System.Drawing.Point(53, 44);
            this.freedomPayFileLocationLabel.Name = "freedomPayFileLocationLabel";
            this.freedomPayFileLocationLabel.Size = new System.Drawing.Size(183, 19);
            this.freedomPayFileLocationLabel.TabIndex = 0;
            this.freedomPayFileLocationLabel.Text = "FreedomPay File Location";
            this.freedomPayFileLocationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.freedomPayFileLocationLabel.Click += new System.EventHandler(this.freedomPayFileLocationLabel_Click);
            //
            // storedValueTab
            //
            this.storedValueTab.Controls.Add(this.storedValueMerchantIDTextBox);
            this.storedValueTab.Controls.Add(this.label36);
            this.storedValueTab.Controls.Add(this.label35);
            this.storedValueTab.Controls.Add(this.label31);
            this.storedValueTab.Controls.Add(this.storedValuePassportClient);
            this.storedValueTab.Controls.Add(this.label32);
            this.storedValueTab.Controls.Add(this.storedValueBaseUrl);
            this.storedValueTab.Controls.Add(this.storedValueNorrotixStackTextBox);
            this.storedValueTab.Controls.Add(this.storedValueClientSecretTextBox);
            this.storedValueTab.Controls.Add(this.storedValueClientIdTextBox);
            this.storedValueTab.Controls.Add(this.label33);
            this.storedValueTab.Controls.Add(this.label34);
            this.storedValueTab.Location = new System.Drawing.Point(4, 24);
            this.storedValueTab.Name = "storedValueTab";
            this.storedValueTab.Padding = new System.Windows.Forms.Padding(3);
            this.storedValueTab.Size = new System.Drawing.Size(862, 458);
            this.storedValueTab.TabIndex = 3;
            this.storedValueTab.Text = "Stored Value";
            this.storedValueTab.UseVisualStyleBackColor = true;
            //
            // storedValueMerchantIDTextBox
            //
            this.storedValueMerchantIDTextBox.BackColor = System.Drawing.Color.White;
            this.storedValueMerchantIDTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storedValueMerchantIDTextBox.Location = new System.Drawing.Point(656, 54);
            this.storedValueMerchantIDTextBox.Name = "storedValueMerchantIDTextBox";
            this.storedValueMerchantIDTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.storedValueMerchantIDTextBox.Size = new System.Drawing.Size(190, 21);
            this.storedValueMerchantIDTextBox.TabIndex = 4;
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label36.Location = new System.Drawing.Point(656, 32);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(74, 15);
            this.label36.TabIndex = 21;
            this.label36.Text = "Merchant ID";
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label35.Location = new System.Drawing.Point(12, 111);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(100, 15);
            this.label35.TabIndex = 19;
            this.label35.Text = "Token Base URL";
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label31.Location = new System.Drawing.Point(446, 29);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 15);
            this.label31.TabIndex = 18;
            this.label31.Text = "Island ID";
            //
            // storedValuePassportClient
            //
            this.storedValuePassportClient.Location = new System.Drawing.Point(445, 53);
            this.storedValuePassportClient.Name = "storedValuePassportClient";
            this.storedValuePassportClient.Size = new System.Drawing.Size(190, 21);
            this.storedValuePassportClient.TabIndex = 3;
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label32.Location = new System.Drawing.Point(446, 111);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(63, 15);
            this.label32.TabIndex = 16;
            this.label32.Text = "Base URL";
            //
            // storedValueBaseUrl
            //
            this.storedValueBaseUrl.Location = new System.Drawing.Point(445, 137);
            this.storedValueBaseUrl.Name = "storedValueBaseUrl";
            this.storedValueBaseUrl.Size = new System.Drawing.Size(403, 21);
            this.storedValueBaseUrl.TabIndex = 6;
            //
            // storedValueNorrotixStackTextBox
            //
            this.storedValueNorrotixStackTextBox.BackColor = System.Drawing.Color.White;
            this.storedValueNorrotixStackTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storedValueNorrotixStackTextBox.Location = new System.Drawing.Point(12, 138);
            this.storedValueNorrotixStackTextBox.Name = "storedValueNorrotixStackTextBox";
            this.storedValueNorrotixStackTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.storedValueNorrotixStackTextBox.Size = new System.Drawing.Size(405, 21);
            this.storedValueNorrotixStackTextBox.TabIndex = 5;
            //
            // storedValueClientSecretTextBox
            //
            this.storedValueClientSecretTextBox.BackColor = System.Drawing.Color.White;
            this.storedValueClientSecretTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storedValueClientSecretTextBox.Location = new System.Drawing.Point(227, 53);
            this.storedValueClientSecretTextBox.Name = "storedValueClientSecretTextBox";
            this.storedValueClientSecretTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.storedValueClientSecretTextBox.Size = new System.Drawing.Size(190, 21);
            this.storedValueClientSecretTextBox.TabIndex = 2;
            this.storedValueClientSecretTextBox.UseSystemPasswordChar = true;
            //
            // storedValueClientIdTextBox
            //
            this.storedValueClientIdTextBox.BackColor = System.Drawing.Color.White;
            this.storedValueClientIdTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storedValueClientIdTextBox.Location = new System.Drawing.Point(12, 53);
            this.storedValueClientIdTextBox.Name = "storedValueClientIdTextBox";
            this.storedValueClientIdTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.storedValueClientIdTextBox.Size = new System.Drawing.Size(190, 21);
            this.storedValueClientIdTextBox.TabIndex = 1;
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label33.Location = new System.Drawing.Point(227, 29);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(76, 15);
            this.label33.TabIndex = 11;
            this.label33.Text = "Client Secret";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label34.Location = new System.Drawing.Point(12, 31);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 15);
            this.label34.TabIndex = 10;
            this.label34.Text = "Client ID";
            //
            // adyenTab
            //
            this.adyenTab.Controls.Add(this.AdyenAllowPartialApprovalCheckBox);
            this.adyenTab.Controls.Add(this.AdyenMerchantIdLabel);
            this.adyenTab.Controls.Add(this.AdyenMerchantIdTextBox);
            this.adyenTab.Controls.Add(this.AdyenCurrencyTextBox);
            this.adyenTab.Controls.Add(this.AdyenCurrencyLabel);
            this.adyenTab.Controls.Add(this.AdyenMerchantLabel);
            this.adyenTab.Controls.Add(this.AdyenMerchantTextBox);
            this.adyenTab.Controls.Add(this.AdyenURLTextBox);
            this.adyenTab.Controls.Add(this.AdyenURLLabel);
            this.adyenTab.Controls.Add(this.AdyenEncryptionCredentialGroupBox);
            this.adyenTab.Controls.Add(this.AdyenEnvironmentComboBox);
            this.adyenTab.Controls.Add(this.AdyenTerminalIdTextBox);
            this.adyenTab.Controls.Add(this.AdyenTerminalIdLabel);
            this.adyenTab.Controls.Add(this.AdyenEnvironmentLabel);
            this.adyenTab.Location = new System.Drawing.Point(4, 24);
            this.adyenTab.Name = "adyenTab";
            this.adyenTab.Padding = new System.Windows.Forms.Padding(3);
            this.adyenTab.Size = new System.Drawing.Size(862, 458);
            this.adyenTab.TabIndex = 4;
            this.adyenTab.Text = "Adyen";
            this.adyenTab.UseVisualStyleBackColor = true;
            //
            // AdyenAllowPartialApprovalCheckBox
            //
            this.AdyenAllowPartialApprovalCheckBox.AutoSize = true;
            this.AdyenAllowPartialApprovalCheckBox.Location = new System.Drawing.Point(62, 303);
            this.AdyenAllowPartialApprovalCheckBox.Name = "AdyenAllowPartialApprovalCheckBox";
            this.AdyenAllowPartialApprovalCheckBox.Size = new System.Drawing.Size(146, 19);
            this.AdyenAllowPartialApprovalCheckBox.TabIndex = 18;
            this.AdyenAllowPartialApprovalCheckBox.Text = "Allow Partial Approval";
            this.AdyenAllowPartialApprovalCheckBox.UseVisualStyleBackColor = true;
            //
            // AdyenMerchantIdLabel
            //
            this.AdyenMerchantIdLabel.AutoSize = true;
            this.AdyenMerchantIdLabel.Location = new System.Drawing.Point(60, 244);
            this.AdyenMerchantIdLabel.Name = "AdyenMerchantIdLabel";
            this.AdyenMerchantIdLabel.Size = new System.Drawing.Size(74, 15);
            this.AdyenMerchantIdLabel.TabIndex = 17;
            this.AdyenMerchantIdLabel.Text = "Merchant ID";
            //
            // AdyenMerchantIdTextBox
            //
            this.AdyenMerchantIdTextBox.Location = new System.Drawing.Point(144, 241);
            this.AdyenMerchantIdTextBox.Name = "AdyenMerchantIdTextBox";
            this.AdyenMerchantIdTextBox.Size = new System.Drawing.Size(147, 21);
            this.AdyenMerchantIdTextBox.TabIndex = 16;
            //
            // AdyenCurrencyTextBox
            //
            this.AdyenCurrencyTextBox.Location = new System.Drawing.Point(144, 200);
            this.AdyenCurrencyTextBox.Name = "AdyenCurrencyTextBox";
            this.AdyenCurrencyTextBox.Size = new System.Drawing.Size(147, 21);
            this.AdyenCurrencyTextBox.TabIndex = 15;
            //
            // AdyenCurrencyLabel
            //
            this.AdyenCurrencyLabel.AutoSize = true;
            this.AdyenCurrencyLabel.Location = new System.Drawing.Point(79, 203);
            this.AdyenCurrencyLabel.Name = "AdyenCurrencyLabel";
            this.AdyenCurrencyLabel.Size = new System.Drawing.Size(55, 15);
            this.AdyenCurrencyLabel.TabIndex = 14;
            this.AdyenCurrencyLabel.Text = "Currency";
            //
            // AdyenMerchantLabel
            //
            this.AdyenMerchantLabel.AutoSize = true;
            this.AdyenMerchantLabel.Location = new System.Drawing.Point(79, 162);
            this.AdyenMerchantLabel.Name = "AdyenMerchantLabel";
            this.AdyenMerchantLabel.Size = new System.Drawing.Size(59, 15);
            this.AdyenMerchantLabel.TabIndex = 13;
            this.AdyenMerchantLabel.Text = "Merchant";
            //
            // AdyenMerchantTextBox
            //
            this.AdyenMerchantTextBox.Location = new System.Drawing.Point(144, 159);
            this.AdyenMerchantTextBox.Name = "AdyenMerchantTextBox";
            this.AdyenMerchantTextBox.Size = new System.Drawing.Size(147, 21);
            this.AdyenMerchantTextBox.TabIndex = 12;
            //
            // AdyenURLTextBox
            //
            this.AdyenURLTextBox.Location = new System.Drawing.Point(144, 118);
            this.AdyenURLTextBox.Name = "AdyenURLTextBox";
            this.AdyenURLTextBox.Size = new System.Drawing.Size(147, 21);
            this.AdyenURLTextBox.TabIndex = 11;
            //
            // AdyenURLLabel
            //
            this.AdyenURLLabel.AutoSize = true;
            this.AdyenURLLabel.Location = new System.Drawing.Point(106, 121);
            this.AdyenURLLabel.Name = "AdyenURLLabel";
            this.AdyenURLLabel.Size = new System.Drawing.Size(32, 15);
            this.AdyenURLLabel.TabIndex = 10;
            this.AdyenURLLabel.Text = "URL";
            //
            // AdyenEncryptionCredentialGroupBox
            //
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyVersionTextBox);
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyVersionLabel);
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyIdentifierLabel);
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyPassphraseLabel);
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyPassphraseTextBox);
            this.AdyenEncryptionCredentialGroupBox.Controls.Add(this.AdyenKeyIdentifierTextBox);
            this.AdyenEncryptionCredentialGroupBox.Location = new System.Drawing.Point(443, 36);
            this.AdyenEncryptionCredentialGroupBox.Name = "AdyenEncryptionCredentialGroupBox";
            this.AdyenEncryptionCredentialGroupBox.Size = new System.Drawing.Size(332, 175);
            this.AdyenEncryptionCredentialGroupBox.TabIndex = 9;
            this.AdyenEncryptionCredentialGroupBox.TabStop = false;
            this.AdyenEncryptionCredentialGroupBox.Text = "Encryption Credential Details";
            //
            // AdyenKeyVersionTextBox
            //
            this.AdyenKeyVersionTextBox.Location = new System.Drawing.Point(115, 134);
            this.AdyenKeyVersionTextBox.Name = "AdyenKeyVersionTextBox";
            this.AdyenKeyVersionTextBox.Size = new System.Drawing.Size(183, 21);
            this.AdyenKeyVersionTextBox.TabIndex = 9;
            //
            // AdyenKeyVersionLabel
            //
            this.AdyenKeyVersionLabel.AutoSize = true;
            this.AdyenKeyVersionLabel.Location = new System.Drawing.Point(33, 137);
            this.AdyenKeyVersionLabel.Name = "AdyenKeyVersionLabel";
            this.AdyenKeyVersionLabel.Size = new System.Drawing.Size(71, 15);
            this.AdyenKeyVersionLabel.TabIndex = 8;
            this.AdyenKeyVersionLabel.Text = "Key Version";
            //
            // AdyenKeyIdentifierLabel
            //
            this.AdyenKeyIdentifierLabel.AutoSize = true;
            this.AdyenKeyIdentifierLabel.Location = new System.Drawing.Point(27, 47);
            this.AdyenKeyIdentifierLabel.Name = "AdyenKeyIdentifierLabel";
            this.AdyenKeyIdentifierLabel.Size = new System.Drawing.Size(77, 15);
            this.AdyenKeyIdentifierLabel.TabIndex = 2;
            this.AdyenKeyIdentifierLabel.Text = "Key Identifier";
            //
            // AdyenKeyPassphraseLabel
            //
            this.AdyenKeyPassphraseLabel.AutoSize = true;
            this.AdyenKeyPassphraseLabel.Location = new System.Drawing.Point(9, 92);
            this.AdyenKeyPassphraseLabel.Name = "AdyenKeyPassphraseLabel";
            this.AdyenKeyPassphraseLabel.Size = new System.Drawing.Size(95, 15);
            this.AdyenKeyPassphraseLabel.TabIndex = 3;
            this.AdyenKeyPassphraseLabel.Text = "Key Passphrase";
            //
            // AdyenKeyPassphraseTextBox
            //
            this.AdyenKeyPassphraseTextBox.Location = new System.Drawing.Point(115, 89);
            this.AdyenKeyPassphraseTextBox.Name = "AdyenKeyPassphraseTextBox";
            this.AdyenKeyPassphraseTextBox.Size = new System.Drawing.Size(183, 21);
            this.AdyenKeyPassphraseTextBox.TabIndex = 7;
            this.AdyenKeyPassphraseTextBox.UseSystemPasswordChar = true;
            //
            // AdyenKeyIdentifierTextBox
            //
            this.AdyenKeyIdentifierTextBox.Location = new System.Drawing.Point(115, 44);
            this.AdyenKeyIdentifierTextBox.Name = "AdyenKeyIdentifierTextBox";
            this.AdyenKeyIdentifierTextBox.Size = new System.Drawing.Size(183, 21);
            this.AdyenKeyIdentifierTextBox.TabIndex = 6;
            //
            // AdyenEnvironmentComboBox
            //
            this.AdyenEnvironmentComboBox.FormattingEnabled = true;
            this.AdyenEnvironmentComboBox.Items.AddRange(new object[] {
            "Test",
            "Live"});
            this.AdyenEnvironmentComboBox.Location = new System.Drawing.Point(144, 36);
            this.AdyenEnvironmentComboBox.Name = "AdyenEnvironmentComboBox";
            this.AdyenEnvironmentComboBox.Size = new System.Drawing.Size(147, 23);
            this.AdyenEnvironmentComboBox.TabIndex = 8;
            //
            // AdyenTerminalIdTextBox
            //
            this.AdyenTerminalIdTextBox.Location = new System.Drawing.Point(144, 77);
            this.AdyenTerminalIdTextBox.Name = "AdyenTerminalIdTextBox";
            this.AdyenTerminalIdTextBox.Size = new System.Drawing.Size(147, 21);
            this.AdyenTerminalIdTextBox.TabIndex = 5;
            //
            // AdyenTerminalIdLabel
            //
            this.AdyenTerminalIdLabel.AutoSize = true;
            this.AdyenTerminalIdLabel.Location = new System.Drawing.Point(67, 80);
            this.AdyenTerminalIdLabel.Name = "AdyenTerminalIdLabel";
            this.AdyenTerminalIdLabel.Size = new System.Drawing.Size(71, 15);
            this.AdyenTerminalIdLabel.TabIndex = 1;
            this.AdyenTerminalIdLabel.Text = "Terminal ID";
            //
            // AdyenEnvironmentLabel
            //
            this.AdyenEnvironmentLabel.AutoSize = true;
            this.AdyenEnvironmentLabel.Location = new System.Drawing.Point(62, 39);
            this.AdyenEnvironmentLabel.Name = "AdyenEnvironmentLabel";
            this.AdyenEnvironmentLabel.Size = new System.Drawing.Size(76, 15);
            this.AdyenEnvironmentLabel.TabIndex = 0;
            this.AdyenEnvironmentLabel.Text = "Environment";
            //
            // windcaveTab
            //
            this.windcaveTab.Controls.Add(this.WindcaveMerchantIdTextbox);
            this.windcaveTab.Controls.Add(this.label39);
            this.windcaveTab.Controls.Add(this.WindcaveVendorIdTextbox);
            this.windcaveTab.Controls.Add(this.label46);
            this.windcaveTab.Controls.Add(this.label47);
            this.windcaveTab.Controls.Add(this.WindcavePOSNameTextbox);
            this.windcaveTab.Controls.Add(this.WindcaveDeviceIdTextbox);
            this.windcaveTab.Controls.Add(this.label48);
            this.windcaveTab.Controls.Add(this.WindcaveCurrencyTextbox);
            this.windcaveTab.Controls.Add(this.label49);
            this.windcaveTab.Controls.Add(this.label41);
            this.windcaveTab.Controls.Add(this.WindcaveStationTextbox);
            this.windcaveTab.Controls.Add(this.WindcaveMaxStatusThreadSecondsTextbox);
            this.windcaveTab.Controls.Add(this.label42);
            this.windcaveTab.Controls.Add(this.label43);
            this.windcaveTab.Controls.Add(this.WindcaveAPIKeyTextbox);
            this.windcaveTab.Controls.Add(this.WindcaveAPIUserTextbox);
            this.windcaveTab.Controls.Add(this.label44);
            this.windcaveTab.Controls.Add(this.WindcaveAPIURLTextbox);
            this.windcaveTab.Controls.Add(this.label45);
            this.windcaveTab.Location = new System.Drawing.Point(4, 24);
            this.windcaveTab.Name = "windcaveTab";
            this.windcaveTab.Padding = new System.Windows.Forms.Padding(3);
            this.windcaveTab.Size = new System.Drawing.Size(862, 458);
            this.windcaveTab.TabIndex = 5;
            this.windcaveTab.Text = "Windcave";
            this.windcaveTab.UseVisualStyleBackColor = true;
            //
            // WindcaveMerchantIdTextbox
            //
            this.WindcaveMerchantIdTextbox.Location = new System.Drawing.Point(562, 197);
            this.WindcaveMerchantIdTextbox.Name = "WindcaveMerchantIdTextbox";
            this.WindcaveMerchantIdTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveMerchantIdTextbox.TabIndex = 38;
            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(493, 200);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(69, 15);
            this.label39.TabIndex = 37;
            this.label39.Text = "MerchantId";
            //
            // WindcaveVendorIdTextbox
            //
            this.WindcaveVendorIdTextbox.Location = new System.Drawing.Point(562, 158);
            this.WindcaveVendorIdTextbox.Name = "WindcaveVendorIdTextbox";
            this.WindcaveVendorIdTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveVendorIdTextbox.TabIndex = 36;
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(493, 161);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(56, 15);
            this.label46.TabIndex = 35;
            this.label46.Text = "VendorId";
            //
            // label47
            //
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(489, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(66, 15);
            this.label47.TabIndex = 34;
            this.label47.Text = "POSName";
            //
            // WindcavePOSNameTextbox
            //
            this.WindcavePOSNameTextbox.Location = new System.Drawing.Point(562, 117);
            this.WindcavePOSNameTextbox.Name = "WindcavePOSNameTextbox";
            this.WindcavePOSNameTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcavePOSNameTextbox.TabIndex = 33;
            //
            // WindcaveDeviceIdTextbox
            //
            this.WindcaveDeviceIdTextbox.Location = new System.Drawing.Point(562, 76);
            this.WindcaveDeviceIdTextbox.Name = "WindcaveDeviceIdTextbox";
            this.WindcaveDeviceIdTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveDeviceIdTextbox.TabIndex = 32;
            //
            // label48
            //
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(494, 81);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(54, 15);
            this.label48.TabIndex = 31;
            this.label48.Text = "DeviceId";
            //
            // WindcaveCurrencyTextbox
            //
            this.WindcaveCurrencyTextbox.Location = new System.Drawing.Point(562, 35);
            this.WindcaveCurrencyTextbox.Name = "WindcaveCurrencyTextbox";
            this.WindcaveCurrencyTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveCurrencyTextbox.TabIndex = 30;
            //
            // label49
            //
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(497, 38);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(55, 15);
            this.label49.TabIndex = 29;
            this.label49.Text = "Currency";
            //
            // label41
            //
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(84, 202);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(45, 15);
            this.label41.TabIndex = 28;
            this.label41.Text = "Station";
            //
            // WindcaveStationTextbox
            //
            this.WindcaveStationTextbox.Location = new System.Drawing.Point(154, 199);
            this.WindcaveStationTextbox.Name = "WindcaveStationTextbox";
            this.WindcaveStationTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveStationTextbox.TabIndex = 27;
            //
            // WindcaveMaxStatusThreadSecondsTextbox
            //
            this.WindcaveMaxStatusThreadSecondsTextbox.Location = new System.Drawing.Point(154, 158);
            this.WindcaveMaxStatusThreadSecondsTextbox.Name = "WindcaveMaxStatusThreadSecondsTextbox";
            this.WindcaveMaxStatusThreadSecondsTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveMaxStatusThreadSecondsTextbox.TabIndex = 26;
            //
            // label42
            //
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(1, 161);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(152, 15);
            this.label42.TabIndex = 25;
            this.label42.Text = "MaxStatusThreadSeconds";
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(83, 120);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(45, 15);
            this.label43.TabIndex = 24;
            this.label43.Text = "APIKey";
            //
            // WindcaveAPIKeyTextbox
            //
            this.WindcaveAPIKeyTextbox.Location = new System.Drawing.Point(154, 117);
            this.WindcaveAPIKeyTextbox.Name = "WindcaveAPIKeyTextbox";
            this.WindcaveAPIKeyTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveAPIKeyTextbox.TabIndex = 23;
            //
            // WindcaveAPIUserTextbox
            //
            this.WindcaveAPIUserTextbox.Location = new System.Drawing.Point(154, 76);
            this.WindcaveAPIUserTextbox.Name = "WindcaveAPIUserTextbox";
            this.WindcaveAPIUserTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveAPIUserTextbox.TabIndex = 22;
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(80, 81);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(51, 15);
            this.label44.TabIndex = 21;
            this.label44.Text = "APIUser";
            //
            // WindcaveAPIURLTextbox
            //
            this.WindcaveAPIURLTextbox.Location = new System.Drawing.Point(154, 35);
            this.WindcaveAPIURLTextbox.Name = "WindcaveAPIURLTextbox";
            this.WindcaveAPIURLTextbox.Size = new System.Drawing.Size(147, 21);
            this.WindcaveAPIURLTextbox.TabIndex = 20;
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(80, 38);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(50, 15);
            this.label45.TabIndex = 19;
            this.label45.Text = "APIURL";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label2.Location = new System.Drawing.Point(336, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Port";
            //
            // paymentServicePort
            //
            this.paymentServicePort.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.paymentServicePort.Location = new System.Drawing.Point(318, 28);
            this.paymentServicePort.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.paymentServicePort.MaxLength = 6;
            this.paymentServicePort.Name = "paymentServicePort";
            this.paymentServicePort.Size = new System.Drawing.Size(75, 21);
            this.paymentServicePort.TabIndex = 1;
            this.configurationToolTip.SetToolTip(this.paymentServicePort, "Port the norrotix PaymentService is running on");
            //
            // preview
            //
            this.preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.preview.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.preview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.preview.ForeColor = System.Drawing.Color.White;
            this.preview.Location = new System.Drawing.Point(594, 971);
            this.preview.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(136, 58);
            this.preview.TabIndex = 5;
            this.preview.Text = "Preview Configuration";
            this.preview.UseVisualStyleBackColor = false;
            this.preview.Click += new System.EventHandler(this.preview_Click);
            //
            // save
            //
            this.save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.save.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.save.ForeColor = System.Drawing.Color.White;
            this.save.Location = new System.Drawing.Point(758, 971);
            this.save.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(136, 58);
            this.save.TabIndex = 6;
            this.save.Text = "Save Configuration";
            this.save.UseVisualStyleBackColor = false;
            this.save.Click += new System.EventHandler(this.save_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label3.Location = new System.Drawing.Point(55, 66);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Logfile Location";
            //
            // loggingLocationTextBox
            //
            this.loggingLocationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.loggingLocationTextBox.Location = new System.Drawing.Point(32, 86);
            this.loggingLocationTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.loggingLocationTextBox.Name = "loggingLocationTextBox";
            this.loggingLocationTextBox.Size = new System.Drawing.Size(530, 21);
            this.loggingLocationTextBox.TabIndex = 2;
            this.configurationToolTip.SetToolTip(this.loggingLocationTextBox, "Location where the PaymentService Logfile should be written");
            //
            // ChangeLogfileLocation
            //
            this.ChangeLogfileLocation.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ChangeLogfileLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChangeLogfileLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.ChangeLogfileLocation.ForeColor = System.Drawing.Color.White;
            this.ChangeLogfileLocation.Location = new System.Drawing.Point(586, 84);
            this.ChangeLogfileLocation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChangeLogfileLocation.Name = "ChangeLogfileLocation";
            this.ChangeLogfileLocation.Size = new System.Drawing.Size(88, 25);
            this.ChangeLogfileLocation.TabIndex = 3;
            this.ChangeLogfileLocation.Text = "Change";
            this.ChangeLogfileLocation.UseVisualStyleBackColor = false;
            this.ChangeLogfileLocation.Click += new System.EventHandler(this.ChangeLogfileLocation_Click);
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label22.Location = new System.Drawing.Point(57, 123);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 17);
            this.label22.TabIndex = 8;
            this.label22.Text = "Monitor ";
            //
            // searchButton1
            //
            this.searchButton1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.searchButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.searchButton1.ForeColor = System.Drawing.Color.White;
            this.searchButton1.Location = new System.Drawing.Point(586, 139);
            this.searchButton1.Name = "searchButton1";
            this.searchButton1.Size = new System.Drawing.Size(88, 25);
            this.searchButton1.TabIndex = 9;
            this.searchButton1.Text = "Search";
            this.searchButton1.UseVisualStyleBackColor = false;
            this.searchButton1.Click += new System.EventHandler(this.searchButton1_Click);
            //
            // monitorUtilitytextBox
            //
            this.monitorUtilitytextBox.BackColor = System.Drawing.Color.White;
            this.monitorUtilitytextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.monitorUtilitytextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.monitorUtilitytextBox.Location = new System.Drawing.Point(34, 143);
            this.monitorUtilitytextBox.Name = "monitorUtilitytextBox";
            this.monitorUtilitytextBox.Size = new System.Drawing.Size(530, 21);
            this.monitorUtilitytextBox.TabIndex = 10;
            this.configurationToolTip.SetToolTip(this.monitorUtilitytextBox, "The locaton of PaymentClient");
            this.configurationToolTip.Tag = "";
            //
            // CertificateSubjectNameTextBox
            //
            this.CertificateSubjectNameTextBox.BackColor = System.Drawing.Color.White;
            this.CertificateSubjectNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CertificateSubjectNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.CertificateSubjectNameTextBox.Location = new System.Drawing.Point(285, 217);
            this.CertificateSubjectNameTextBox.Name = "CertificateSubjectNameTextBox";
            this.CertificateSubjectNameTextBox.Size = new System.Drawing.Size(300, 21);
            this.CertificateSubjectNameTextBox.TabIndex = 20;
            this.configurationToolTip.SetToolTip(this.CertificateSubjectNameTextBox, "The locaton of PaymentClient");
            //
            // OPCMonitorPortTextBox
            //
            this.OPCMonitorPortTextBox.BackColor = System.Drawing.Color.White;
            this.OPCMonitorPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OPCMonitorPortTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.OPCMonitorPortTextBox.Location = new System.Drawing.Point(32, 217);
            this.OPCMonitorPortTextBox.Name = "OPCMonitorPortTextBox";
            this.OPCMonitorPortTextBox.Size = new System.Drawing.Size(180, 21);
            this.OPCMonitorPortTextBox.TabIndex = 22;
            this.configurationToolTip.SetToolTip(this.OPCMonitorPortTextBox, "The locaton of PaymentClient");
            //
            // globalPaymentServiceBox
            //
            this.globalPaymentServiceBox.Controls.Add(this.opsLocalFileDaysCtrlLabel);
            this.globalPaymentServiceBox.Controls.Add(this.opsLocalFileDaysCtrl);
            this.globalPaymentServiceBox.Controls.Add(this.OPSPollingIntervalTextBox);
            this.globalPaymentServiceBox.Controls.Add(this.SaveRequestToOPSCheckBox);
            this.globalPaymentServiceBox.Controls.Add(this.GpsConnectivityCheckGroupBox);
            this.globalPaymentServiceBox.Controls.Add(this.OPSPollingIntervalLabel);
            this.globalPaymentServiceBox.Controls.Add(this.storedValueCheck);
            this.globalPaymentServiceBox.Controls.Add(this.OPSPollingCheckBox);
            this.globalPaymentServiceBox.Controls.Add(this.GPSFailedResponse);
            this.globalPaymentServiceBox.Controls.Add(this.GPSSuccessResponse);
            this.globalPaymentServiceBox.Controls.Add(this.requestAccessToken);
            this.globalPaymentServiceBox.Controls.Add(this.label29);
            this.globalPaymentServiceBox.Controls.Add(this.passportClient);
            this.globalPaymentServiceBox.Controls.Add(this.label28);
            this.globalPaymentServiceBox.Controls.Add(this.baseUrl);
            this.globalPaymentServiceBox.Controls.Add(this.norrotixStackTextBox);
            this.globalPaymentServiceBox.Controls.Add(this.clientSecretTextBox);
            this.globalPaymentServiceBox.Controls.Add(this.clientIDtextBox);
            this.globalPaymentServiceBox.Controls.Add(this.norrotixStackLabel);
            this.globalPaymentServiceBox.Controls.Add(this.clientSecretLabel);
            this.globalPaymentServiceBox.Controls.Add(this.clientIDLabel);
            this.globalPaymentServiceBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.globalPaymentServiceBox.Location = new System.Drawing.Point(32, 262);
            this.globalPaymentServiceBox.Name = "globalPaymentServiceBox";
            this.globalPaymentServiceBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.globalPaymentServiceBox.Size = new System.Drawing.Size(862, 195);
            this.globalPaymentServiceBox.TabIndex = 11;
            this.globalPaymentServiceBox.TabStop = false;
            this.globalPaymentServiceBox.Text = "Global Payment Service";
            //
            // opsLocalFileDaysCtrlLabel
            //
            this.opsLocalFileDaysCtrlLabel.AutoSize = true;
            this.opsLocalFileDaysCtrlLabel.Location = new System.Drawing.Point(655, 157);
            this.opsLocalFileDaysCtrlLabel.Name = "opsLocalFileDaysCtrlLabel";
            this.opsLocalFileDaysCtrlLabel.Size = new System.Drawing.Size(136, 15);
            this.opsLocalFileDaysCtrlLabel.TabIndex = 16;
            this.opsLocalFileDaysCtrlLabel.Text = "Keep Local Files (Days)";
            //
            // opsLocalFileDaysCtrl
            //
            this.opsLocalFileDaysCtrl.Location = new System.Drawing.Point(795, 155);
            this.opsLocalFileDaysCtrl.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.opsLocalFileDaysCtrl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.opsLocalFileDaysCtrl.Name = "opsLocalFileDaysCtrl";
            this.opsLocalFileDaysCtrl.Size = new System.Drawing.Size(52, 21);
            this.opsLocalFileDaysCtrl.TabIndex = 17;
            this.opsLocalFileDaysCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // OPSPollingIntervalTextBox
            //
            this.OPSPollingIntervalTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.OPSPollingIntervalTextBox.Location = new System.Drawing.Point(538, 156);
            this.OPSPollingIntervalTextBox.Name = "OPSPollingIntervalTextBox";
            this.OPSPollingIntervalTextBox.Size = new System.Drawing.Size(72, 21);
            this.OPSPollingIntervalTextBox.TabIndex = 3;
            //
            // SaveRequestToOPSCheckBox
            //
            this.SaveRequestToOPSCheckBox.AutoSize = true;
            this.SaveRequestToOPSCheckBox.Location = new System.Drawing.Point(409, 128);
            this.SaveRequestToOPSCheckBox.Name = "SaveRequestToOPSCheckBox";
            this.SaveRequestToOPSCheckBox.Size = new System.Drawing.Size(97, 19);
            this.SaveRequestToOPSCheckBox.TabIndex = 15;
            this.SaveRequestToOPSCheckBox.Text = "Save to OPS";
            this.SaveRequestToOPSCheckBox.UseVisualStyleBackColor = true;
            //
            // GpsConnectivityCheckGroupBox
            //
            this.GpsConnectivityCheckGroupBox.Controls.Add(this.GpsCheckIntervalTextBox);
            this.GpsConnectivityCheckGroupBox.Controls.Add(this.GpsStatusLabel);
            this.GpsConnectivityCheckGroupBox.Controls.Add(this.GpsCheckIntervalLabel);
            this.GpsConnectivityCheckGroupBox.Controls.Add(this.EnableCheckBox);
            this.GpsConnectivityCheckGroupBox.Location = new System.Drawing.Point(12, 116);
            this.GpsConnectivityCheckGroupBox.Name = "GpsConnectivityCheckGroupBox";
            this.GpsConnectivityCheckGroupBox.Size = new System.Drawing.Size(370, 65);
            this.GpsConnectivityCheckGroupBox.TabIndex = 14;
            this.GpsConnectivityCheckGroupBox.TabStop = false;
            this.GpsConnectivityCheckGroupBox.Text = "GPS Connectivity Check";
            //
            // GpsCheckIntervalTextBox
            //
            this.GpsCheckIntervalTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.GpsCheckIntervalTextBox.Location = new System.Drawing.Point(132, 38);
            this.GpsCheckIntervalTextBox.Name = "GpsCheckIntervalTextBox";
            this.GpsCheckIntervalTextBox.Size = new System.Drawing.Size(72, 21);
            this.GpsCheckIntervalTextBox.TabIndex = 3;
            //
            // GpsStatusLabel
            //
            this.GpsStatusLabel.AutoSize = true;
            this.GpsStatusLabel.Location = new System.Drawing.Point(254, 27);
            this.GpsStatusLabel.Name = "GpsStatusLabel";
            this.GpsStatusLabel.Size = new System.Drawing.Size(0, 15);
            this.GpsStatusLabel.TabIndex = 2;
            //
            // GpsCheckIntervalLabel
            //
            this.GpsCheckIntervalLabel.AutoSize = true;
            this.GpsCheckIntervalLabel.Location = new System.Drawing.Point(114, 20);
            this.GpsCheckIntervalLabel.Name = "GpsCheckIntervalLabel";
            this.GpsCheckIntervalLabel.Size = new System.Drawing.Size(126, 15);
            this.GpsCheckIntervalLabel.TabIndex = 1;
            this.GpsCheckIntervalLabel.Text = "Interval (Milliseconds)";
            //
            // EnableCheckBox
            //
            this.EnableCheckBox.AutoSize = true;
            this.EnableCheckBox.Location = new System.Drawing.Point(6, 27);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.Size = new System.Drawing.Size(105, 19);
            this.EnableCheckBox.TabIndex = 0;
            this.EnableCheckBox.Text = "Enable Check";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            this.EnableCheckBox.CheckedChanged += new System.EventHandler(this.EnableGpsCheck_checkedChanged);
            //
            // OPSPollingIntervalLabel
            //
            this.OPSPollingIntervalLabel.AutoSize = true;
            this.OPSPollingIntervalLabel.Location = new System.Drawing.Point(516, 140);
            this.OPSPollingIntervalLabel.Name = "OPSPollingIntervalLabel";
            this.OPSPollingIntervalLabel.Size = new System.Drawing.Size(126, 15);
            this.OPSPollingIntervalLabel.TabIndex = 1;
            this.OPSPollingIntervalLabel.Text = "Interval (Milliseconds)";
            //
            // storedValueCheck
            //
            this.storedValueCheck.AutoSize = true;
            this.storedValueCheck.Location = new System.Drawing.Point(653, 38);
            this.storedValueCheck.Name = "storedValueCheck";
            this.storedValueCheck.Size = new System.Drawing.Size(141, 19);
            this.storedValueCheck.TabIndex = 13;
            this.storedValueCheck.Text = "Enable Stored Value";
            this.storedValueCheck.UseVisualStyleBackColor = true;
            this.storedValueCheck.CheckedChanged += new System.EventHandler(this.storedValueCheck_CheckedChanged);
            //
            // OPSPollingCheckBox
            //
            this.OPSPollingCheckBox.AutoSize = true;
            this.OPSPollingCheckBox.Location = new System.Drawing.Point(409, 151);
            this.OPSPollingCheckBox.Name = "OPSPollingCheckBox";
            this.OPSPollingCheckBox.Size = new System.Drawing.Size(109, 19);
            this.OPSPollingCheckBox.TabIndex = 0;
            this.OPSPollingCheckBox.Text = "Enable Polling";
            this.OPSPollingCheckBox.UseVisualStyleBackColor = true;
            this.OPSPollingCheckBox.CheckedChanged += new System.EventHandler(this.OPSPollingCheckBox_CheckedChanged);
            //
            // GPSFailedResponse
            //
            this.GPSFailedResponse.AutoSize = true;
            this.GPSFailedResponse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.GPSFailedResponse.ForeColor = System.Drawing.Color.Red;
            this.GPSFailedResponse.Location = new System.Drawing.Point(601, 116);
            this.GPSFailedResponse.Name = "GPSFailedResponse";
            this.GPSFailedResponse.Size = new System.Drawing.Size(52, 17);
            this.GPSFailedResponse.TabIndex = 12;
            this.GPSFailedResponse.Text = "Failed";
            this.GPSFailedResponse.Visible = false;
            //
            // GPSSuccessResponse
            //
            this.GPSSuccessResponse.AutoSize = true;
            this.GPSSuccessResponse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.GPSSuccessResponse.ForeColor = System.Drawing.Color.Green;
            this.GPSSuccessResponse.Location = new System.Drawing.Point(601, 116);
            this.GPSSuccessResponse.Name = "GPSSuccessResponse";
            this.GPSSuccessResponse.Size = new System.Drawing.Size(68, 17);
            this.GPSSuccessResponse.TabIndex = 11;
            this.GPSSuccessResponse.Text = "Success";
            this.GPSSuccessResponse.Visible = false;
            //
            // requestAccessToken
            //
            this.requestAccessToken.BackColor = System.Drawing.Color.DarkBlue;
            this.requestAccessToken.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.requestAccessToken.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.requestAccessToken.ForeColor = System.Drawing.Color.White;
            this.requestAccessToken.Location = new System.Drawing.Point(672, 112);
            this.requestAccessToken.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.requestAccessToken.Name = "requestAccessToken";
            this.requestAccessToken.Size = new System.Drawing.Size(175, 25);
            this.requestAccessToken.TabIndex = 10;
            this.requestAccessToken.Text = "Request Access Token";
            this.requestAccessToken.UseVisualStyleBackColor = false;
            this.requestAccessToken.Click += new System.EventHandler(this.requestAccessToken_Click);
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(444, 17);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(55, 15);
            this.label29.TabIndex = 9;
            this.label29.Text = "Island ID";
            //
            // passportClient
            //
            this.passportClient.Location = new System.Drawing.Point(443, 36);
            this.passportClient.Name = "passportClient";
            this.passportClient.Size = new System.Drawing.Size(190, 21);
            this.passportClient.TabIndex = 8;
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(444, 62);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(63, 15);
            this.label28.TabIndex = 7;
            this.label28.Text = "Base URL";
            //
            // baseUrl
            //
            this.baseUrl.Location = new System.Drawing.Point(443, 81);
            this.baseUrl.Name = "baseUrl";
            this.baseUrl.Size = new System.Drawing.Size(403, 21);
            this.baseUrl.TabIndex = 6;
            //
            // norrotixStackTextBox
            //
            this.norrotixStackTextBox.BackColor = System.Drawing.Color.White;
            this.norrotixStackTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.norrotixStackTextBox.Location = new System.Drawing.Point(10, 82);
            this.norrotixStackTextBox.Name = "norrotixStackTextBox";
            this.norrotixStackTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.norrotixStackTextBox.Size = new System.Drawing.Size(405, 21);
            this.norrotixStackTextBox.TabIndex = 5;
            //
            // clientSecretTextBox
            //
            this.clientSecretTextBox.BackColor = System.Drawing.Color.White;
            this.clientSecretTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clientSecretTextBox.Location = new System.Drawing.Point(225, 36);
            this.clientSecretTextBox.Name = "clientSecretTextBox";
            this.clientSecretTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.clientSecretTextBox.Size = new System.Drawing.Size(190, 21);
            this.clientSecretTextBox.TabIndex = 4;
            this.clientSecretTextBox.UseSystemPasswordChar = true;
            //
            // clientIDtextBox
            //
            this.clientIDtextBox.BackColor = System.Drawing.Color.White;
            this.clientIDtextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clientIDtextBox.Location = new System.Drawing.Point(10, 36);
            this.clientIDtextBox.Name = "clientIDtextBox";
            this.clientIDtextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.clientIDtextBox.Size = new System.Drawing.Size(190, 21);
            this.clientIDtextBox.TabIndex = 3;
            //
            // norrotixStackLabel
            //
            this.norrotixStackLabel.AutoSize = true;
            this.norrotixStackLabel.Location = new System.Drawing.Point(10, 63);
            this.norrotixStackLabel.Name = "norrotixStackLabel";
            this.norrotixStackLabel.Size = new System.Drawing.Size(100, 15);
            this.norrotixStackLabel.TabIndex = 2;
            this.norrotixStackLabel.Text = "Token Base URL";
            //
            // clientSecretLabel
            //
            this.clientSecretLabel.AutoSize = true;
            this.clientSecretLabel.Location = new System.Drawing.Point(225, 17);
            this.clientSecretLabel.Name = "clientSecretLabel";
            this.clientSecretLabel.Size = new System.Drawing.Size(76, 15);
            this.clientSecretLabel.TabIndex = 1;
            this.clientSecretLabel.Text = "Client Secret";
            //
            // clientIDLabel
            //
            this.clientIDLabel.AutoSize = true;
            this.clientIDLabel.Location = new System.Drawing.Point(10, 19);
            this.clientIDLabel.Name = "clientIDLabel";
            this.clientIDLabel.Size = new System.Drawing.Size(53, 15);
            this.clientIDLabel.TabIndex = 0;
            this.clientIDLabel.Text = "Client ID";
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label26.Location = new System.Drawing.Point(105, 231);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(193, 18);
            this.label26.TabIndex = 30;
            this.label26.Text = "TriPOS:XmlXsds Production";
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label27.Location = new System.Drawing.Point(508, 231);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(202, 18);
            this.label27.TabIndex = 31;
            this.label27.Text = "TriPOS:XmlXsds Certification";
            //
            // TimeoutLabel
            //
            this.TimeoutLabel.AutoSize = true;
            this.TimeoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.TimeoutLabel.Location = new System.Drawing.Point(436, 9);
            this.TimeoutLabel.Name = "TimeoutLabel";
            this.TimeoutLabel.Size = new System.Drawing.Size(149, 17);
            this.TimeoutLabel.TabIndex = 12;
            this.TimeoutLabel.Text = "Timeout (Milliseconds)";
            //
            // TimeoutTextBox
            //
            this.TimeoutTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.TimeoutTextBox.Location = new System.Drawing.Point(447, 32);
            this.TimeoutTextBox.Name = "TimeoutTextBox";
            this.TimeoutTextBox.Size = new System.Drawing.Size(128, 21);
            this.TimeoutTextBox.TabIndex = 13;
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label37.Location = new System.Drawing.Point(883, 77);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(40, 17);
            this.label37.TabIndex = 17;
            this.label37.Text = "Days";
            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label38.Location = new System.Drawing.Point(692, 76);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(95, 17);
            this.label38.TabIndex = 16;
            this.label38.Text = "Keep Log File";
            //
            // opsLogFileDaysCtrl
            //
            this.opsLogFileDaysCtrl.Location = new System.Drawing.Point(793, 72);
            this.opsLogFileDaysCtrl.Maximum = new decimal(new int[] {
            10675199,
            0,
            0,
            0});
            this.opsLogFileDaysCtrl.Name = "opsLogFileDaysCtrl";
            this.opsLogFileDaysCtrl.Size = new System.Drawing.Size(87, 24);
            this.opsLogFileDaysCtrl.TabIndex = 15;
            this.opsLogFileDaysCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // CertificateSubjectNameLabel
            //
            this.CertificateSubjectNameLabel.AutoSize = true;
            this.CertificateSubjectNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.CertificateSubjectNameLabel.Location = new System.Drawing.Point(336, 187);
            this.CertificateSubjectNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CertificateSubjectNameLabel.Name = "CertificateSubjectNameLabel";
            this.CertificateSubjectNameLabel.Size = new System.Drawing.Size(163, 17);
            this.CertificateSubjectNameLabel.TabIndex = 19;
            this.CertificateSubjectNameLabel.Text = "Certificate Subject Name";
            //
            // OPCMonitorPortLabel
            //
            this.OPCMonitorPortLabel.AutoSize = true;
            this.OPCMonitorPortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.OPCMonitorPortLabel.Location = new System.Drawing.Point(47, 187);
            this.OPCMonitorPortLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.OPCMonitorPortLabel.Name = "OPCMonitorPortLabel";
            this.OPCMonitorPortLabel.Size = new System.Drawing.Size(118, 17);
            this.OPCMonitorPortLabel.TabIndex = 21;
            this.OPCMonitorPortLabel.Text = "OPC Monitor Port";
            //
            // ServiceConfigForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(932, 1041);
            this.Controls.Add(this.OPCMonitorPortTextBox);
            this.Controls.Add(this.OPCMonitorPortLabel);
            this.Controls.Add(this.CertificateSubjectNameTextBox);
            this.Controls.Add(this.CertificateSubjectNameLabel);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.opsLogFileDaysCtrl);
            this.Controls.Add(this.TimeoutTextBox);
            this.Controls.Add(this.TimeoutLabel);
            this.Controls.Add(this.globalPaymentServiceBox);
            this.Controls.Add(this.monitorUtilitytextBox);
            this.Controls.Add(this.searchButton1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.ChangeLogfileLocation);
            this.Controls.Add(this.loggingLocationTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.save);
            this.Controls.Add(this.preview);
            this.Controls.Add(this.paymentServicePort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.GatewaySelectionComboBox);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Icon = Properties.Resources.norrotixPay;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ServiceConfigForm";
            this.Text = "Onsite PaymentService Configuration";
            this.tabControl1.ResumeLayout(false);
            this.triPOSTab.ResumeLayout(false);
            this.triPOSTab.PerformLayout();
            this.production.ResumeLayout(false);
            this.production.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ThreeCPaymentTab.ResumeLayout(false);
            this.ThreeCPaymentTab.PerformLayout();
            this.ThreeCPaymentPayAtTableGroupBox.ResumeLayout(false);
            this.ThreeCPaymentPayAtTableGroupBox.PerformLayout();
            this.freedomPayTab.ResumeLayout(false);
            this.freedomPayTab.PerformLayout();
            this.FreedomPayPATBox.ResumeLayout(false);
            this.FreedomPayPATBox.PerformLayout();
            this.storedValueTab.ResumeLayout(false);
            this.storedValueTab.PerformLayout();
            this.adyenTab.ResumeLayout(false);
            this.adyenTab.PerformLayout();
            this.AdyenEncryptionCredentialGroupBox.ResumeLayout(false);
            this.AdyenEncryptionCredentialGroupBox.PerformLayout();
            this.windcaveTab.ResumeLayout(false);
            this.windcaveTab.PerformLayout();
            this.globalPaymentServiceBox.ResumeLayout(false);
            this.globalPaymentServiceBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opsLocalFileDaysCtrl)).EndInit();
            this.GpsConnectivityCheckGroupBox.ResumeLayout(false);
            this.GpsConnectivityCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opsLogFileDaysCtrl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
