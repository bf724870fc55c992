namespace norrotix.OnsitePaymentClient
{
    partial class TestTransactionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTransactionForm));
            this.label2 = new System.Windows.Forms.Label();
            this.sequenceNumberTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.requesterTransRefNumTextBox = new System.Windows.Forms.TextBox();
            this.testButton = new RoundedBorders.RoundedButton();
            this.label4 = new System.Windows.Forms.Label();
            this.amountTextBox = new System.Windows.Forms.TextBox();
            this.tipTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TransactionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gpszServerLocation = new System.Windows.Forms.TextBox();
            this.gprzServerPort = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.operatorName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pinPadID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tokenCardNoLabel = new System.Windows.Forms.Label();
            this.authCodeLabel = new System.Windows.Forms.Label();
            this.tokenTextBox = new System.Windows.Forms.TextBox();
            this.bankAuthTextBox = new System.Windows.Forms.TextBox();
            this.manualEntrycheckBox = new System.Windows.Forms.CheckBox();
            this.transactionIdTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.OfflineAuthIdLabel = new System.Windows.Forms.Label();
            this.OfflineAuthIdTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.totalInstallmentsTextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.paymentIndexTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.recurringTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.customerIdTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.paymentReferenceTextBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.requestIdTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.paymentIdKeyTextBox = new System.Windows.Forms.TextBox();
            this.totalAmountTextBox = new System.Windows.Forms.TextBox();
            this.otherAmountTextBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.amountDueTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lookupKeyTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.paymentTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.filterKeyTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.posIdTextBox = new System.Windows.Forms.TextBox();
            this.floorLimittextBox = new System.Windows.Forms.TextBox();
            this.useAVSCheckBox = new System.Windows.Forms.CheckBox();
            this.AVSGroupBox = new System.Windows.Forms.GroupBox();
            this.billingZipTextbox = new System.Windows.Forms.TextBox();
            this.billingZipLabel = new System.Windows.Forms.Label();
            this.billingStateTextBox = new System.Windows.Forms.TextBox();
            this.billingStateLabel = new System.Windows.Forms.Label();
            this.billingCityTextBox = new System.Windows.Forms.TextBox();
            this.billingCityLabel = new System.Windows.Forms.Label();
            this.billingStreet2Textbox = new System.Windows.Forms.TextBox();
            this.BillingStreet2Label = new System.Windows.Forms.Label();
            this.billingStreet1TextBox = new System.Windows.Forms.TextBox();
            this.billStreet1Label = new System.Windows.Forms.Label();
            this.BillLastNameTextbox = new System.Windows.Forms.TextBox();
            this.BillLastNameLabel = new System.Windows.Forms.Label();
            this.BillFirstNameTextBox = new System.Windows.Forms.TextBox();
            this.BillFirstNameLabel = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.salesNumberTextBox = new System.Windows.Forms.TextBox();
            this.taxAmountTextBox = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ItemBox = new System.Windows.Forms.GroupBox();
            this.TaxAmountLabel = new System.Windows.Forms.Label();
            this.itemTaxAmountTextbox = new System.Windows.Forms.TextBox();
            this.taxIncludedCheckBox = new System.Windows.Forms.CheckBox();
            this.addItemButton = new System.Windows.Forms.Button();
            this.ItemTotalAmountTextbox = new System.Windows.Forms.TextBox();
            this.totalAmountLabel = new System.Windows.Forms.Label();
            this.quantityTextbox = new System.Windows.Forms.TextBox();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.unitPriceTextbox = new System.Windows.Forms.TextBox();
            this.unitPriceLabel = new System.Windows.Forms.Label();
            this.prodDescripTextBox = new System.Windows.Forms.TextBox();
            this.prodDescripLabel = new System.Windows.Forms.Label();
            this.productNameTextBox = new System.Windows.Forms.TextBox();
            this.productNameLabel = new System.Windows.Forms.Label();
            this.productCodeTextBox = new System.Windows.Forms.TextBox();
            this.productCodeLabel = new System.Windows.Forms.Label();
            this.itemIdTextbox = new System.Windows.Forms.TextBox();
            this.ItemIdLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.topUpReversalButton = new System.Windows.Forms.RadioButton();
            this.finalAuthReversalButton = new System.Windows.Forms.RadioButton();
            this.preAuthReversalButton = new System.Windows.Forms.RadioButton();
            this.refundReversalButton = new System.Windows.Forms.RadioButton();
            this.saleReversalBtn = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.TokenCreationCheckBox = new System.Windows.Forms.CheckBox();
            this.duplicateFlagCheckBox = new System.Windows.Forms.CheckBox();
            this.ReceiptTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.AVSGroupBox.SuspendLayout();
            this.ItemBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(228, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Sequence Number";
            // 
            // sequenceNumberTextBox
            // 
            this.sequenceNumberTextBox.Location = new System.Drawing.Point(223, 185);
            this.sequenceNumberTextBox.Name = "sequenceNumberTextBox";
            this.sequenceNumberTextBox.Size = new System.Drawing.Size(172, 23);
            this.sequenceNumberTextBox.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 164);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Requester Trans RefNum";
            // 
            // requesterTransRefNumTextBox
            // 
            this.requesterTransRefNumTextBox.Location = new System.Drawing.Point(33, 185);
            this.requesterTransRefNumTextBox.Name = "requesterTransRefNumTextBox";
            this.requesterTransRefNumTextBox.Size = new System.Drawing.Size(172, 23);
            this.requesterTransRefNumTextBox.TabIndex = 10;
            // 
            // testButton
            // 
            this.testButton.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.testButton.ForeColor = System.Drawing.Color.White;
            this.testButton.Location = new System.Drawing.Point(580, 548);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(224, 23);
            this.testButton.TabIndex = 10;
            this.testButton.Text = "Run Test";
            this.testButton.UseVisualStyleBackColor = false;
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "Amount";
            // 
            // amountTextBox
            // 
            this.amountTextBox.Location = new System.Drawing.Point(33, 83);
            this.amountTextBox.Name = "amountTextBox";
            this.amountTextBox.Size = new System.Drawing.Size(79, 23);
            this.amountTextBox.TabIndex = 4;
            // 
            // tipTextBox
            // 
            this.tipTextBox.Location = new System.Drawing.Point(129, 84);
            this.tipTextBox.Name = "tipTextBox";
            this.tipTextBox.Size = new System.Drawing.Size(77, 23);
            this.tipTextBox.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Transaction Type";
            // 
            // TransactionTypeComboBox
            // 
            this.TransactionTypeComboBox.BackColor = System.Drawing.Color.White;
            this.TransactionTypeComboBox.FormattingEnabled = true;
            this.TransactionTypeComboBox.Items.AddRange(new object[] {
            "Ping",
            "Sale",
            "Reversal",
            "Refund",
            "Pre-Authorization",
            "Re-Authorization/ TopUp",
            "Completion",
            "Transaction Inquiry",
            "Token Request",
            "Cancel",
            "GlobalPaymentService Payment",
            "GlobalPaymentService Refund",
            "GlobalPaymentService Void",
            "PAT Open Check",
            "PAT Close Check",
            "PAT Add Payment",
            "PAT Get Payments",
            "PAT Acknowledge Payments",
            "PAT Get and Acknowledge Payments",
            "Forward Offline Transaction",
            "Get Count of Offline Transactions",
            "Store Request File To GPS",
            "Store Request Object To GPS",
            "SVC Create Card",
            "SVC PreAuth",
            "SVC Capture",
            "SVC Sale",
            "SVC Reversal",
            "SVC Balance Inquiry",
            "SVC Reload",
            "SVC Activate Card",
            "SVC Cancel Card",
            "SVC Cash Back",
            "CardRead",
            "Create appsettings.json File",
            "Windcave Receipt Reprinting"});
            this.TransactionTypeComboBox.Location = new System.Drawing.Point(33, 33);
            this.TransactionTypeComboBox.Name = "TransactionTypeComboBox";
            this.TransactionTypeComboBox.Size = new System.Drawing.Size(172, 23);
            this.TransactionTypeComboBox.TabIndex = 1;
            this.TransactionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TransactionTypeComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(228, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(169, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "OnsitePaymentServer Location";
            // 
            // gpszServerLocation
            // 
            this.gpszServerLocation.Location = new System.Drawing.Point(223, 33);
            this.gpszServerLocation.Name = "gpszServerLocation";
            this.gpszServerLocation.Size = new System.Drawing.Size(172, 23);
            this.gpszServerLocation.TabIndex = 2;
            this.gpszServerLocation.Text = "127.0.0.1";
            // 
            // gprzServerPort
            // 
            this.gprzServerPort.Location = new System.Drawing.Point(418, 33);
            this.gprzServerPort.Name = "gprzServerPort";
            this.gprzServerPort.Size = new System.Drawing.Size(172, 23);
            this.gprzServerPort.TabIndex = 3;
            this.gprzServerPort.Text = "5051";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(421, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(145, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "OnsitePaymentServer Port";
            // 
            // operatorName
            // 
            this.operatorName.Location = new System.Drawing.Point(223, 82);
            this.operatorName.Name = "operatorName";
            this.operatorName.Size = new System.Drawing.Size(172, 23);
            this.operatorName.TabIndex = 5;
            this.operatorName.Text = "ADMIN";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(228, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Operator Name";
            // 
            // pinPadID
            // 
            this.pinPadID.Location = new System.Drawing.Point(418, 82);
            this.pinPadID.Name = "pinPadID";
            this.pinPadID.Size = new System.Drawing.Size(172, 23);
            this.pinPadID.TabIndex = 6;
            this.pinPadID.Text = "-1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(421, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 15);
            this.label9.TabIndex = 0;
            this.label9.Text = "PIN Pad ID";
            // 
            // tokenCardNoLabel
            // 
            this.tokenCardNoLabel.AutoSize = true;
            this.tokenCardNoLabel.Location = new System.Drawing.Point(33, 217);
            this.tokenCardNoLabel.Name = "tokenCardNoLabel";
            this.tokenCardNoLabel.Size = new System.Drawing.Size(38, 15);
            this.tokenCardNoLabel.TabIndex = 0;
            this.tokenCardNoLabel.Text = "Token";
            // 
            // authCodeLabel
            // 
            this.authCodeLabel.AutoSize = true;
            this.authCodeLabel.Location = new System.Drawing.Point(228, 217);
            this.authCodeLabel.Name = "authCodeLabel";
            this.authCodeLabel.Size = new System.Drawing.Size(93, 15);
            this.authCodeLabel.TabIndex = 0;
            this.authCodeLabel.Text = "Bank Auth Code";
            // 
            // tokenTextBox
            // 
            this.tokenTextBox.Location = new System.Drawing.Point(33, 235);
            this.tokenTextBox.Name = "tokenTextBox";
            this.tokenTextBox.Size = new System.Drawing.Size(172, 23);
            this.tokenTextBox.TabIndex = 13;
            // 
            // bankAuthTextBox
            // 
            this.bankAuthTextBox.Location = new System.Drawing.Point(223, 235);
            this.bankAuthTextBox.Name = "bankAuthTextBox";
            this.bankAuthTextBox.Size = new System.Drawing.Size(172, 23);
            this.bankAuthTextBox.TabIndex = 14;
            // 
            // manualEntrycheckBox
            // 
            this.manualEntrycheckBox.AutoSize = true;
            this.manualEntrycheckBox.Location = new System.Drawing.Point(33, 261);
            this.manualEntrycheckBox.Name = "manualEntrycheckBox";
            this.manualEntrycheckBox.Size = new System.Drawing.Size(99, 19);
            this.manualEntrycheckBox.TabIndex = 15;
            this.manualEntrycheckBox.Text = "Manual Entry";
            this.manualEntrycheckBox.UseVisualStyleBackColor = true;
            // 
            // transactionIdTextBox
            // 
            this.transactionIdTextBox.Location = new System.Drawing.Point(418, 185);
            this.transactionIdTextBox.Name = "transactionIdTextBox";
            this.transactionIdTextBox.Size = new System.Drawing.Size(172, 23);
            this.transactionIdTextBox.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(423, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Transaction Id";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.OfflineAuthIdLabel);
            this.groupBox1.Controls.Add(this.OfflineAuthIdTextBox);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.totalInstallmentsTextBox);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.paymentIndexTextBox);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.recurringTypeComboBox);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.customerIdTextBox);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.paymentReferenceTextBox);
            this.groupBox1.Location = new System.Drawing.Point(712, 20);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(552, 131);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "GlobalPaymentService Subsequent Payment";
            // 
            // OfflineAuthIdLabel
            // 
            this.OfflineAuthIdLabel.AutoSize = true;
            this.OfflineAuthIdLabel.Location = new System.Drawing.Point(18, 76);
            this.OfflineAuthIdLabel.Name = "OfflineAuthIdLabel";
            this.OfflineAuthIdLabel.Size = new System.Drawing.Size(85, 15);
            this.OfflineAuthIdLabel.TabIndex = 7;
            this.OfflineAuthIdLabel.Text = "Offline Auth Id";
            // 
            // OfflineAuthIdTextBox
            // 
            this.OfflineAuthIdTextBox.Location = new System.Drawing.Point(18, 95);
            this.OfflineAuthIdTextBox.Name = "OfflineAuthIdTextBox";
            this.OfflineAuthIdTextBox.Size = new System.Drawing.Size(162, 23);
            this.OfflineAuthIdTextBox.TabIndex = 6;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(346, 76);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(99, 15);
            this.label16.TabIndex = 0;
            this.label16.Text = "Total Installments";
            // 
            // totalInstallmentsTextBox
            // 
            this.totalInstallmentsTextBox.Location = new System.Drawing.Point(358, 95);
            this.totalInstallmentsTextBox.Name = "totalInstallmentsTextBox";
            this.totalInstallmentsTextBox.Size = new System.Drawing.Size(70, 23);
            this.totalInstallmentsTextBox.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(222, 76);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(86, 15);
            this.label15.TabIndex = 0;
            this.label15.Text = "Payment Index";
            // 
            // paymentIndexTextBox
            // 
            this.paymentIndexTextBox.Location = new System.Drawing.Point(228, 95);
            this.paymentIndexTextBox.Name = "paymentIndexTextBox";
            this.paymentIndexTextBox.Size = new System.Drawing.Size(74, 23);
            this.paymentIndexTextBox.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(365, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Recurring Type";
            // 
            // recurringTypeComboBox
            // 
            this.recurringTypeComboBox.FormattingEnabled = true;
            this.recurringTypeComboBox.Items.AddRange(new object[] {
            "install",
            "recurring",
            "unscheduled"});
            this.recurringTypeComboBox.Location = new System.Drawing.Point(358, 40);
            this.recurringTypeComboBox.Name = "recurringTypeComboBox";
            this.recurringTypeComboBox.Size = new System.Drawing.Size(187, 23);
            this.recurringTypeComboBox.TabIndex = 3;
            this.recurringTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.recurringTypeComboBox_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(191, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "Customer ID";
            // 
            // customerIdTextBox
            // 
            this.customerIdTextBox.Location = new System.Drawing.Point(188, 40);
            this.customerIdTextBox.Name = "customerIdTextBox";
            this.customerIdTextBox.Size = new System.Drawing.Size(162, 23);
            this.customerIdTextBox.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(109, 15);
            this.label12.TabIndex = 0;
            this.label12.Text = "Payment Reference";
            // 
            // paymentReferenceTextBox
            // 
            this.paymentReferenceTextBox.Location = new System.Drawing.Point(18, 40);
            this.paymentReferenceTextBox.Name = "paymentReferenceTextBox";
            this.paymentReferenceTextBox.Size = new System.Drawing.Size(162, 23);
            this.paymentReferenceTextBox.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.requestIdTextBox);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.paymentIdKeyTextBox);
            this.groupBox2.Controls.Add(this.totalAmountTextBox);
            this.groupBox2.Controls.Add(this.otherAmountTextBox);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.amountDueTextBox);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.lookupKeyTextBox);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.paymentTypeComboBox);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.filterKeyTextBox);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.posIdTextBox);
            this.groupBox2.Location = new System.Drawing.Point(712, 164);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(557, 161);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pay@Table";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(368, 109);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(62, 15);
            this.label26.TabIndex = 22;
            this.label26.Text = "Request Id";
            // 
            // requestIdTextBox
            // 
            this.requestIdTextBox.Location = new System.Drawing.Point(368, 126);
            this.requestIdTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.requestIdTextBox.Name = "requestIdTextBox";
            this.requestIdTextBox.Size = new System.Drawing.Size(175, 23);
            this.requestIdTextBox.TabIndex = 21;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(195, 62);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(75, 15);
            this.label17.TabIndex = 14;
            this.label17.Text = "Amount Due";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(319, 88);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(0, 15);
            this.label25.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(195, 109);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 15);
            this.label24.TabIndex = 19;
            this.label24.Text = "Payment Id Key";
            // 
            // paymentIdKeyTextBox
            // 
            this.paymentIdKeyTextBox.Location = new System.Drawing.Point(193, 126);
            this.paymentIdKeyTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.paymentIdKeyTextBox.Name = "paymentIdKeyTextBox";
            this.paymentIdKeyTextBox.Size = new System.Drawing.Size(162, 23);
            this.paymentIdKeyTextBox.TabIndex = 18;
            // 
            // totalAmountTextBox
            // 
            this.totalAmountTextBox.Location = new System.Drawing.Point(15, 79);
            this.totalAmountTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.totalAmountTextBox.Name = "totalAmountTextBox";
            this.totalAmountTextBox.Size = new System.Drawing.Size(165, 23);
            this.totalAmountTextBox.TabIndex = 13;
            // 
            // otherAmountTextBox
            // 
            this.otherAmountTextBox.Location = new System.Drawing.Point(368, 80);
            this.otherAmountTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.otherAmountTextBox.Name = "otherAmountTextBox";
            this.otherAmountTextBox.Size = new System.Drawing.Size(175, 23);
            this.otherAmountTextBox.TabIndex = 17;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(368, 62);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(84, 15);
            this.label23.TabIndex = 15;
            this.label23.Text = "Other Amount";
            // 
            // amountDueTextBox
            // 
            this.amountDueTextBox.Location = new System.Drawing.Point(191, 79);
            this.amountDueTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.amountDueTextBox.Name = "amountDueTextBox";
            this.amountDueTextBox.Size = new System.Drawing.Size(164, 23);
            this.amountDueTextBox.TabIndex = 16;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(16, 110);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(81, 15);
            this.label22.TabIndex = 12;
            this.label22.Text = "Payment Type";
            // 
            // lookupKeyTextBox
            // 
            this.lookupKeyTextBox.Location = new System.Drawing.Point(368, 37);
            this.lookupKeyTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lookupKeyTextBox.Name = "lookupKeyTextBox";
            this.lookupKeyTextBox.Size = new System.Drawing.Size(177, 23);
            this.lookupKeyTextBox.TabIndex = 10;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 15);
            this.label18.TabIndex = 7;
            this.label18.Text = "Total Amount";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(368, 20);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 15);
            this.label19.TabIndex = 5;
            this.label19.Text = "Lookup Key";
            // 
            // paymentTypeComboBox
            // 
            this.paymentTypeComboBox.FormattingEnabled = true;
            this.paymentTypeComboBox.Items.AddRange(new object[] {
            "Sale",
            "Auth",
            "Capture",
            "Cash"});
            this.paymentTypeComboBox.Location = new System.Drawing.Point(15, 126);
            this.paymentTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.paymentTypeComboBox.Name = "paymentTypeComboBox";
            this.paymentTypeComboBox.Size = new System.Drawing.Size(165, 23);
            this.paymentTypeComboBox.TabIndex = 4;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(193, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 15);
            this.label20.TabIndex = 3;
            this.label20.Text = "Filter Key";
            // 
            // filterKeyTextBox
            // 
            this.filterKeyTextBox.Location = new System.Drawing.Point(191, 37);
            this.filterKeyTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.filterKeyTextBox.Name = "filterKeyTextBox";
            this.filterKeyTextBox.Size = new System.Drawing.Size(167, 23);
            this.filterKeyTextBox.TabIndex = 2;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(42, 15);
            this.label21.TabIndex = 1;
            this.label21.Text = "POS Id";
            // 
            // posIdTextBox
            // 
            this.posIdTextBox.Location = new System.Drawing.Point(15, 37);
            this.posIdTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.posIdTextBox.Name = "posIdTextBox";
            this.posIdTextBox.Size = new System.Drawing.Size(165, 23);
            this.posIdTextBox.TabIndex = 0;
            // 
            // floorLimittextBox
            // 
            this.floorLimittextBox.Location = new System.Drawing.Point(418, 133);
            this.floorLimittextBox.Name = "floorLimittextBox";
            this.floorLimittextBox.Size = new System.Drawing.Size(172, 23);
            this.floorLimittextBox.TabIndex = 9;
            this.floorLimittextBox.Text = "-1";
            // 
            // useAVSCheckBox
            // 
            this.useAVSCheckBox.AutoSize = true;
            this.useAVSCheckBox.Location = new System.Drawing.Point(239, 261);
            this.useAVSCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.useAVSCheckBox.Name = "useAVSCheckBox";
            this.useAVSCheckBox.Size = new System.Drawing.Size(71, 19);
            this.useAVSCheckBox.TabIndex = 16;
            this.useAVSCheckBox.Text = "Use AVS";
            this.useAVSCheckBox.UseVisualStyleBackColor = true;
            // 
            // AVSGroupBox
            // 
            this.AVSGroupBox.Controls.Add(this.billingZipTextbox);
            this.AVSGroupBox.Controls.Add(this.billingZipLabel);
            this.AVSGroupBox.Controls.Add(this.billingStateTextBox);
            this.AVSGroupBox.Controls.Add(this.billingStateLabel);
            this.AVSGroupBox.Controls.Add(this.billingCityTextBox);
            this.AVSGroupBox.Controls.Add(this.billingCityLabel);
            this.AVSGroupBox.Controls.Add(this.billingStreet2Textbox);
            this.AVSGroupBox.Controls.Add(this.BillingStreet2Label);
            this.AVSGroupBox.Controls.Add(this.billingStreet1TextBox);
            this.AVSGroupBox.Controls.Add(this.billStreet1Label);
            this.AVSGroupBox.Controls.Add(this.BillLastNameTextbox);
            this.AVSGroupBox.Controls.Add(this.BillLastNameLabel);
            this.AVSGroupBox.Controls.Add(this.BillFirstNameTextBox);
            this.AVSGroupBox.Controls.Add(this.BillFirstNameLabel);
            this.AVSGroupBox.Location = new System.Drawing.Point(33, 344);
            this.AVSGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AVSGroupBox.Name = "AVSGroupBox";
            this.AVSGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AVSGroupBox.Size = new System.Drawing.Size(556, 180);
            this.AVSGroupBox.TabIndex = 16;
            this.AVSGroupBox.TabStop = false;
            this.AVSGroupBox.Text = "Billing Info";
            // 
            // billingZipTextbox
            // 
            this.billingZipTextbox.Location = new System.Drawing.Point(385, 125);
            this.billingZipTextbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billingZipTextbox.Name = "billingZipTextbox";
            this.billingZipTextbox.Size = new System.Drawing.Size(164, 23);
            this.billingZipTextbox.TabIndex = 13;
            // 
            // billingZipLabel
            // 
            this.billingZipLabel.AutoSize = true;
            this.billingZipLabel.Location = new System.Drawing.Point(385, 107);
            this.billingZipLabel.Name = "billingZipLabel";
            this.billingZipLabel.Size = new System.Drawing.Size(55, 15);
            this.billingZipLabel.TabIndex = 12;
            this.billingZipLabel.Text = "Zip Code";
            // 
            // billingStateTextBox
            // 
            this.billingStateTextBox.Location = new System.Drawing.Point(190, 125);
            this.billingStateTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billingStateTextBox.Name = "billingStateTextBox";
            this.billingStateTextBox.Size = new System.Drawing.Size(172, 23);
            this.billingStateTextBox.TabIndex = 11;
            // 
            // billingStateLabel
            // 
            this.billingStateLabel.AutoSize = true;
            this.billingStateLabel.Location = new System.Drawing.Point(191, 107);
            this.billingStateLabel.Name = "billingStateLabel";
            this.billingStateLabel.Size = new System.Drawing.Size(33, 15);
            this.billingStateLabel.TabIndex = 10;
            this.billingStateLabel.Text = "State";
            // 
            // billingCityTextBox
            // 
            this.billingCityTextBox.Location = new System.Drawing.Point(6, 125);
            this.billingCityTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billingCityTextBox.Name = "billingCityTextBox";
            this.billingCityTextBox.Size = new System.Drawing.Size(166, 23);
            this.billingCityTextBox.TabIndex = 9;
            // 
            // billingCityLabel
            // 
            this.billingCityLabel.AutoSize = true;
            this.billingCityLabel.Location = new System.Drawing.Point(6, 107);
            this.billingCityLabel.Name = "billingCityLabel";
            this.billingCityLabel.Size = new System.Drawing.Size(28, 15);
            this.billingCityLabel.TabIndex = 8;
            this.billingCityLabel.Text = "City";
            // 
            // billingStreet2Textbox
            // 
            this.billingStreet2Textbox.Location = new System.Drawing.Point(190, 82);
            this.billingStreet2Textbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billingStreet2Textbox.Name = "billingStreet2Textbox";
            this.billingStreet2Textbox.Size = new System.Drawing.Size(172, 23);
            this.billingStreet2Textbox.TabIndex = 7;
            // 
            // BillingStreet2Label
            // 
            this.BillingStreet2Label.AutoSize = true;
            this.BillingStreet2Label.Location = new System.Drawing.Point(190, 64);
            this.BillingStreet2Label.Name = "BillingStreet2Label";
            this.BillingStreet2Label.Size = new System.Drawing.Size(71, 15);
            this.BillingStreet2Label.TabIndex = 6;
            this.BillingStreet2Label.Text = "Street Line 2";
            // 
            // billingStreet1TextBox
            // 
            this.billingStreet1TextBox.Location = new System.Drawing.Point(6, 82);
            this.billingStreet1TextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.billingStreet1TextBox.Name = "billingStreet1TextBox";
            this.billingStreet1TextBox.Size = new System.Drawing.Size(166, 23);
            this.billingStreet1TextBox.TabIndex = 5;
            // 
            // billStreet1Label
            // 
            this.billStreet1Label.AutoSize = true;
            this.billStreet1Label.Location = new System.Drawing.Point(6, 64);
            this.billStreet1Label.Name = "billStreet1Label";
            this.billStreet1Label.Size = new System.Drawing.Size(71, 15);
            this.billStreet1Label.TabIndex = 4;
            this.billStreet1Label.Text = "Street Line 1";
            // 
            // BillLastNameTextbox
            // 
            this.BillLastNameTextbox.Location = new System.Drawing.Point(191, 38);
            this.BillLastNameTextbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BillLastNameTextbox.Name = "BillLastNameTextbox";
            this.BillLastNameTextbox.Size = new System.Drawing.Size(171, 23);
            this.BillLastNameTextbox.TabIndex = 3;
            // 
            // BillLastNameLabel
            // 
            this.BillLastNameLabel.AutoSize = true;
            this.BillLastNameLabel.Location = new System.Drawing.Point(190, 20);
            this.BillLastNameLabel.Name = "BillLastNameLabel";
            this.BillLastNameLabel.Size = new System.Drawing.Size(63, 15);
            this.BillLastNameLabel.TabIndex = 2;
            this.BillLastNameLabel.Text = "Last Name";
            // 
            // BillFirstNameTextBox
            // 
            this.BillFirstNameTextBox.Location = new System.Drawing.Point(6, 38);
            this.BillFirstNameTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BillFirstNameTextBox.Name = "BillFirstNameTextBox";
            this.BillFirstNameTextBox.Size = new System.Drawing.Size(166, 23);
            this.BillFirstNameTextBox.TabIndex = 1;
            // 
            // BillFirstNameLabel
            // 
            this.BillFirstNameLabel.AutoSize = true;
            this.BillFirstNameLabel.Location = new System.Drawing.Point(6, 20);
            this.BillFirstNameLabel.Name = "BillFirstNameLabel";
            this.BillFirstNameLabel.Size = new System.Drawing.Size(64, 15);
            this.BillFirstNameLabel.TabIndex = 0;
            this.BillFirstNameLabel.Text = "First Name";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(223, 115);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(80, 15);
            this.label27.TabIndex = 28;
            this.label27.Text = "Sales Number";
            // 
            // salesNumberTextBox
            // 
            this.salesNumberTextBox.Location = new System.Drawing.Point(223, 133);
            this.salesNumberTextBox.Name = "salesNumberTextBox";
            this.salesNumberTextBox.Size = new System.Drawing.Size(172, 23);
            this.salesNumberTextBox.TabIndex = 8;
            // 
            // taxAmountTextBox
            // 
            this.taxAmountTextBox.Location = new System.Drawing.Point(33, 133);
            this.taxAmountTextBox.Name = "taxAmountTextBox";
            this.taxAmountTextBox.Size = new System.Drawing.Size(172, 23);
            this.taxAmountTextBox.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(33, 115);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(71, 15);
            this.label29.TabIndex = 24;
            this.label29.Text = "Tax Amount";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(421, 115);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(64, 15);
            this.label30.TabIndex = 28;
            this.label30.Text = "Floor Limit";
            // 
            // ItemBox
            // 
            this.ItemBox.Controls.Add(this.TaxAmountLabel);
            this.ItemBox.Controls.Add(this.itemTaxAmountTextbox);
            this.ItemBox.Controls.Add(this.taxIncludedCheckBox);
            this.ItemBox.Controls.Add(this.addItemButton);
            this.ItemBox.Controls.Add(this.ItemTotalAmountTextbox);
            this.ItemBox.Controls.Add(this.totalAmountLabel);
            this.ItemBox.Controls.Add(this.quantityTextbox);
            this.ItemBox.Controls.Add(this.quantityLabel);
            this.ItemBox.Controls.Add(this.unitPriceTextbox);
            this.ItemBox.Controls.Add(this.unitPriceLabel);
            this.ItemBox.Controls.Add(this.prodDescripTextBox);
            this.ItemBox.Controls.Add(this.prodDescripLabel);
            this.ItemBox.Controls.Add(this.productNameTextBox);
            this.ItemBox.Controls.Add(this.productNameLabel);
            this.ItemBox.Controls.Add(this.productCodeTextBox);
            this.ItemBox.Controls.Add(this.productCodeLabel);
            this.ItemBox.Controls.Add(this.itemIdTextbox);
            this.ItemBox.Controls.Add(this.ItemIdLabel);
            this.ItemBox.Location = new System.Drawing.Point(712, 344);
            this.ItemBox.Name = "ItemBox";
            this.ItemBox.Size = new System.Drawing.Size(695, 190);
            this.ItemBox.TabIndex = 22;
            this.ItemBox.TabStop = false;
            this.ItemBox.Text = "Item To Add";
            // 
            // TaxAmountLabel
            // 
            this.TaxAmountLabel.AutoSize = true;
            this.TaxAmountLabel.Location = new System.Drawing.Point(320, 81);
            this.TaxAmountLabel.Name = "TaxAmountLabel";
            this.TaxAmountLabel.Size = new System.Drawing.Size(71, 15);
            this.TaxAmountLabel.TabIndex = 35;
            this.TaxAmountLabel.Text = "Tax Amount";
            // 
            // itemTaxAmountTextbox
            // 
            this.itemTaxAmountTextbox.Location = new System.Drawing.Point(320, 101);
            this.itemTaxAmountTextbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.itemTaxAmountTextbox.Name = "itemTaxAmountTextbox";
            this.itemTaxAmountTextbox.Size = new System.Drawing.Size(170, 23);
            this.itemTaxAmountTextbox.TabIndex = 34;
            // 
            // taxIncludedCheckBox
            // 
            this.taxIncludedCheckBox.AutoSize = true;
            this.taxIncludedCheckBox.Location = new System.Drawing.Point(112, 149);
            this.taxIncludedCheckBox.Name = "taxIncludedCheckBox";
            this.taxIncludedCheckBox.Size = new System.Drawing.Size(95, 19);
            this.taxIncludedCheckBox.TabIndex = 33;
            this.taxIncludedCheckBox.Text = "Tax Included";
            this.taxIncludedCheckBox.UseVisualStyleBackColor = true;
            // 
            // addItemButton
            // 
            this.addItemButton.Location = new System.Drawing.Point(330, 144);
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.Size = new System.Drawing.Size(115, 29);
            this.addItemButton.TabIndex = 32;
            this.addItemButton.Text = "Add Item #1";
            this.addItemButton.UseVisualStyleBackColor = true;
            this.addItemButton.Click += new System.EventHandler(this.addItemButton_Click);
            // 
            // ItemTotalAmountTextbox
            // 
            this.ItemTotalAmountTextbox.Location = new System.Drawing.Point(502, 103);
            this.ItemTotalAmountTextbox.Name = "ItemTotalAmountTextbox";
            this.ItemTotalAmountTextbox.Size = new System.Drawing.Size(187, 23);
            this.ItemTotalAmountTextbox.TabIndex = 31;
            // 
            // totalAmountLabel
            // 
            this.totalAmountLabel.AutoSize = true;
            this.totalAmountLabel.Location = new System.Drawing.Point(502, 81);
            this.totalAmountLabel.Name = "totalAmountLabel";
            this.totalAmountLabel.Size = new System.Drawing.Size(79, 15);
            this.totalAmountLabel.TabIndex = 30;
            this.totalAmountLabel.Text = "Total Amount";
            // 
            // quantityTextbox
            // 
            this.quantityTextbox.Location = new System.Drawing.Point(148, 101);
            this.quantityTextbox.Name = "quantityTextbox";
            this.quantityTextbox.Size = new System.Drawing.Size(154, 23);
            this.quantityTextbox.TabIndex = 27;
            // 
            // quantityLabel
            // 
            this.quantityLabel.AutoSize = true;
            this.quantityLabel.Location = new System.Drawing.Point(148, 81);
            this.quantityLabel.Name = "quantityLabel";
            this.quantityLabel.Size = new System.Drawing.Size(53, 15);
            this.quantityLabel.TabIndex = 26;
            this.quantityLabel.Text = "Quantity";
            // 
            // unitPriceTextbox
            // 
            this.unitPriceTextbox.Location = new System.Drawing.Point(7, 101);
            this.unitPriceTextbox.Name = "unitPriceTextbox";
            this.unitPriceTextbox.Size = new System.Drawing.Size(125, 23);
            this.unitPriceTextbox.TabIndex = 25;
            // 
            // unitPriceLabel
            // 
            this.unitPriceLabel.AutoSize = true;
            this.unitPriceLabel.Location = new System.Drawing.Point(7, 79);
            this.unitPriceLabel.Name = "unitPriceLabel";
            this.unitPriceLabel.Size = new System.Drawing.Size(58, 15);
            this.unitPriceLabel.TabIndex = 24;
            this.unitPriceLabel.Text = "Unit Price";
            // 
            // prodDescripTextBox
            // 
            this.prodDescripTextBox.Location = new System.Drawing.Point(502, 47);
            this.prodDescripTextBox.Name = "prodDescripTextBox";
            this.prodDescripTextBox.Size = new System.Drawing.Size(187, 23);
            this.prodDescripTextBox.TabIndex = 23;
            // 
            // prodDescripLabel
            // 
            this.prodDescripLabel.AutoSize = true;
            this.prodDescripLabel.Location = new System.Drawing.Point(502, 24);
            this.prodDescripLabel.Name = "prodDescripLabel";
            this.prodDescripLabel.Size = new System.Drawing.Size(112, 15);
            this.prodDescripLabel.TabIndex = 6;
            this.prodDescripLabel.Text = "Product Description";
            // 
            // productNameTextBox
            // 
            this.productNameTextBox.Location = new System.Drawing.Point(320, 47);
            this.productNameTextBox.Name = "productNameTextBox";
            this.productNameTextBox.Size = new System.Drawing.Size(170, 23);
            this.productNameTextBox.TabIndex = 5;
            // 
            // productNameLabel
            // 
            this.productNameLabel.AutoSize = true;
            this.productNameLabel.Location = new System.Drawing.Point(320, 24);
            this.productNameLabel.Name = "productNameLabel";
            this.productNameLabel.Size = new System.Drawing.Size(84, 15);
            this.productNameLabel.TabIndex = 4;
            this.productNameLabel.Text = "Product Name";
            // 
            // productCodeTextBox
            // 
            this.productCodeTextBox.Location = new System.Drawing.Point(148, 47);
            this.productCodeTextBox.Name = "productCodeTextBox";
            this.productCodeTextBox.Size = new System.Drawing.Size(154, 23);
            this.productCodeTextBox.TabIndex = 3;
            // 
            // productCodeLabel
            // 
            this.productCodeLabel.AutoSize = true;
            this.productCodeLabel.Location = new System.Drawing.Point(148, 24);
            this.productCodeLabel.Name = "productCodeLabel";
            this.productCodeLabel.Size = new System.Drawing.Size(80, 15);
            this.productCodeLabel.TabIndex = 2;
            this.productCodeLabel.Text = "Product Code";
            // 
            // itemIdTextbox
            // 
            this.itemIdTextbox.Location = new System.Drawing.Point(7, 47);
            this.itemIdTextbox.Name = "itemIdTextbox";
            this.itemIdTextbox.Size = new System.Drawing.Size(125, 23);
            this.itemIdTextbox.TabIndex = 1;
            // 
            // ItemIdLabel
            // 
            this.ItemIdLabel.AutoSize = true;
            this.ItemIdLabel.Location = new System.Drawing.Point(7, 24);
            this.ItemIdLabel.Name = "ItemIdLabel";
            this.ItemIdLabel.Size = new System.Drawing.Size(17, 15);
            this.ItemIdLabel.TabIndex = 0;
            this.ItemIdLabel.Text = "Id";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.topUpReversalButton);
            this.groupBox3.Controls.Add(this.finalAuthReversalButton);
            this.groupBox3.Controls.Add(this.preAuthReversalButton);
            this.groupBox3.Controls.Add(this.refundReversalButton);
            this.groupBox3.Controls.Add(this.saleReversalBtn);
            this.groupBox3.Location = new System.Drawing.Point(418, 217);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Size = new System.Drawing.Size(164, 79);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reversal Type";
            // 
            // topUpReversalButton
            // 
            this.topUpReversalButton.AutoSize = true;
            this.topUpReversalButton.Location = new System.Drawing.Point(13, 52);
            this.topUpReversalButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.topUpReversalButton.Name = "topUpReversalButton";
            this.topUpReversalButton.Size = new System.Drawing.Size(62, 19);
            this.topUpReversalButton.TabIndex = 4;
            this.topUpReversalButton.TabStop = true;
            this.topUpReversalButton.Text = "TopUp";
            this.topUpReversalButton.UseVisualStyleBackColor = true;
            // 
            // finalAuthReversalButton
            // 
            this.finalAuthReversalButton.AutoSize = true;
            this.finalAuthReversalButton.Location = new System.Drawing.Point(78, 33);
            this.finalAuthReversalButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.finalAuthReversalButton.Name = "finalAuthReversalButton";
            this.finalAuthReversalButton.Size = new System.Drawing.Size(79, 19);
            this.finalAuthReversalButton.TabIndex = 3;
            this.finalAuthReversalButton.TabStop = true;
            this.finalAuthReversalButton.Text = "FinalAuth";
            this.finalAuthReversalButton.UseVisualStyleBackColor = true;
            // 
            // preAuthReversalButton
            // 
            this.preAuthReversalButton.AutoSize = true;
            this.preAuthReversalButton.Location = new System.Drawing.Point(78, 15);
            this.preAuthReversalButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.preAuthReversalButton.Name = "preAuthReversalButton";
            this.preAuthReversalButton.Size = new System.Drawing.Size(71, 19);
            this.preAuthReversalButton.TabIndex = 2;
            this.preAuthReversalButton.TabStop = true;
            this.preAuthReversalButton.Text = "PreAuth";
            this.preAuthReversalButton.UseVisualStyleBackColor = true;
            // 
            // refundReversalButton
            // 
            this.refundReversalButton.AutoSize = true;
            this.refundReversalButton.Location = new System.Drawing.Point(13, 33);
            this.refundReversalButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.refundReversalButton.Name = "refundReversalButton";
            this.refundReversalButton.Size = new System.Drawing.Size(66, 19);
            this.refundReversalButton.TabIndex = 1;
            this.refundReversalButton.TabStop = true;
            this.refundReversalButton.Text = "Refund";
            this.refundReversalButton.UseVisualStyleBackColor = true;
            // 
            // saleReversalBtn
            // 
            this.saleReversalBtn.AutoSize = true;
            this.saleReversalBtn.Location = new System.Drawing.Point(13, 15);
            this.saleReversalBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saleReversalBtn.Name = "saleReversalBtn";
            this.saleReversalBtn.Size = new System.Drawing.Size(49, 19);
            this.saleReversalBtn.TabIndex = 0;
            this.saleReversalBtn.TabStop = true;
            this.saleReversalBtn.Text = "Sale";
            this.saleReversalBtn.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(129, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(23, 15);
            this.label28.TabIndex = 30;
            this.label28.Text = "Tip";
            // 
            // TokenCreationCheckBox
            // 
            this.TokenCreationCheckBox.AutoSize = true;
            this.TokenCreationCheckBox.Location = new System.Drawing.Point(315, 261);
            this.TokenCreationCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TokenCreationCheckBox.Name = "TokenCreationCheckBox";
            this.TokenCreationCheckBox.Size = new System.Drawing.Size(97, 19);
            this.TokenCreationCheckBox.TabIndex = 31;
            this.TokenCreationCheckBox.Text = "Create Token";
            this.TokenCreationCheckBox.UseVisualStyleBackColor = true;
            // 
            // duplicateFlagCheckBox
            // 
            this.duplicateFlagCheckBox.AutoSize = true;
            this.duplicateFlagCheckBox.Location = new System.Drawing.Point(129, 261);
            this.duplicateFlagCheckBox.Name = "duplicateFlagCheckBox";
            this.duplicateFlagCheckBox.Size = new System.Drawing.Size(104, 19);
            this.duplicateFlagCheckBox.TabIndex = 32;
            this.duplicateFlagCheckBox.Text = "Duplicate Flag";
            this.duplicateFlagCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReceiptTypeComboBox
            // 
            this.ReceiptTypeComboBox.BackColor = System.Drawing.Color.White;
            this.ReceiptTypeComboBox.FormattingEnabled = true;
            this.ReceiptTypeComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.ReceiptTypeComboBox.Location = new System.Drawing.Point(33, 308);
            this.ReceiptTypeComboBox.Name = "ReceiptTypeComboBox";
            this.ReceiptTypeComboBox.Size = new System.Drawing.Size(172, 23);
            this.ReceiptTypeComboBox.TabIndex = 34;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(35, 288);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 15);
            this.label10.TabIndex = 33;
            this.label10.Text = "Receipt Type";
            // 
            // TestTransactionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1436, 586);
            this.Controls.Add(this.ReceiptTypeComboBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.duplicateFlagCheckBox);
            this.Controls.Add(this.TokenCreationCheckBox);
            this.Controls.Add(this.tipTextBox);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.salesNumberTextBox);
            this.Controls.Add(this.taxAmountTextBox);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.testButton);
            this.Controls.Add(this.ItemBox);
            this.Controls.Add(this.AVSGroupBox);
            this.Controls.Add(this.useAVSCheckBox);
            this.Controls.Add(this.floorLimittextBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.transactionIdTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.manualEntrycheckBox);
            this.Controls.Add(this.bankAuthTextBox);
            this.Controls.Add(this.tokenTextBox);
            this.Controls.Add(this.authCodeLabel);
            this.Controls.Add(this.tokenCardNoLabel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pinPadID);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.operatorName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.gprzServerPort);
            this.Controls.Add(this.gpszServerLocation);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.amountTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.requesterTransRefNumTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sequenceNumberTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TransactionTypeComboBox);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("Segoe UI", 7F);
            this.Icon = Properties.Resources.norrotixPay;
            this.Name = "TestTransactionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Test Transaction";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.AVSGroupBox.ResumeLayout(false);
            this.AVSGroupBox.PerformLayout();
            this.ItemBox.ResumeLayout(false);
            this.ItemBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox sequenceNumberTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox requesterTransRefNumTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox amountTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox TransactionTypeComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox gpszServerLocation;
        private System.Windows.Forms.TextBox gprzServerPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox operatorName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox pinPadID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label tokenCardNoLabel;
        private System.Windows.Forms.Label authCodeLabel;
        public System.Windows.Forms.TextBox tokenTextBox;
        public System.Windows.Forms.TextBox bankAuthTextBox;
        private System.Windows.Forms.CheckBox manualEntrycheckBox;
        private System.Windows.Forms.TextBox transactionIdTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox totalInstallmentsTextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox paymentIndexTextBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox recurringTypeComboBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox customerIdTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox paymentReferenceTextBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox paymentTypeComboBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox filterKeyTextBox;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox posIdTextBox;
        private System.Windows.Forms.TextBox totalAmountTextBox;
        private System.Windows.Forms.TextBox otherAmountTextBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox amountDueTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox lookupKeyTextBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox paymentIdKeyTextBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox requestIdTextBox;
        private System.Windows.Forms.TextBox floorLimittextBox;
        private RoundedBorders.RoundedButton testButton;
        private System.Windows.Forms.CheckBox useAVSCheckBox;
        private System.Windows.Forms.GroupBox AVSGroupBox;
        private System.Windows.Forms.TextBox billingZipTextbox;
        private System.Windows.Forms.Label billingZipLabel;
        private System.Windows.Forms.TextBox billingStateTextBox;
        private System.Windows.Forms.Label billingStateLabel;
        private System.Windows.Forms.TextBox billingCityTextBox;
        private System.Windows.Forms.Label billingCityLabel;
        private System.Windows.Forms.TextBox billingStreet2Textbox;
        private System.Windows.Forms.Label BillingStreet2Label;
        private System.Windows.Forms.TextBox billingStreet1TextBox;
        private System.Windows.Forms.Label billStreet1Label;
        private System.Windows.Forms.TextBox BillLastNameTextbox;
        private System.Windows.Forms.Label BillLastNameLabel;
        private System.Windows.Forms.TextBox BillFirstNameTextBox;
        private System.Windows.Forms.Label BillFirstNameLabel;
        private System.Windows.Forms.GroupBox ItemBox;
        private System.Windows.Forms.CheckBox taxIncludedCheckBox;
        private System.Windows.Forms.Button addItemButton;
        private System.Windows.Forms.TextBox ItemTotalAmountTextbox;
        private System.Windows.Forms.Label totalAmountLabel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox quantityTextbox;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.TextBox unitPriceTextbox;
        private System.Windows.Forms.Label unitPriceLabel;
        private System.Windows.Forms.TextBox prodDescripTextBox;
        private System.Windows.Forms.Label prodDescripLabel;
        private System.Windows.Forms.TextBox productNameTextBox;
        private System.Windows.Forms.Label productNameLabel;
        private System.Windows.Forms.TextBox productCodeTextBox;
        private System.Windows.Forms.Label productCodeLabel;
        private System.Windows.Forms.TextBox itemIdTextbox;
        private System.Windows.Forms.Label ItemIdLabel;
        private System.Windows.Forms.TextBox salesNumberTextBox;
        private System.Windows.Forms.TextBox taxAmountTextBox;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label TaxAmountLabel;
        private System.Windows.Forms.TextBox itemTaxAmountTextbox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton finalAuthReversalButton;
        private System.Windows.Forms.RadioButton preAuthReversalButton;
        private System.Windows.Forms.RadioButton refundReversalButton;
        private System.Windows.Forms.RadioButton saleReversalBtn;
        private System.Windows.Forms.TextBox tipTextBox;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox TokenCreationCheckBox;
        private System.Windows.Forms.Label OfflineAuthIdLabel;
        private System.Windows.Forms.TextBox OfflineAuthIdTextBox;
        private System.Windows.Forms.RadioButton topUpReversalButton;
        private System.Windows.Forms.CheckBox duplicateFlagCheckBox;

        private System.Windows.Forms.ComboBox ReceiptTypeComboBox;
        private System.Windows.Forms.Label label10;
    }
}
