/*
 * Dialog that collects the inputs for one test payment request and hands them back to its caller
 * through public fields. The constructor seeds the reference and amount defaults and selects
 * "Ping", which runs the transaction-type handler. That handler enables only the controls the
 * chosen type uses, and for some types it relabels controls so they carry other data; it calls
 * Reset to put the shared controls back into a disabled baseline. Clicking Run Test makes
 * testButton_Click copy every control into the fields, set DialogResult to OK and close, so the
 * caller should read the fields only after an OK result. Line items are collected separately by
 * addItemButton_Click into the Items buffer.
 */
using System;
using System.IO;
using System.Globalization;

using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    public partial class TestTransactionForm : Form
    {

        /// <summary>
        /// Public results of the dialog. testButton_Click overwrites them from the controls on each
        /// click. Before that they keep their C# defaults, except where an initializer below gives
        /// a value.
        /// </summary>
        public string transactionType;
        public double transactionAmount;
        public double tipAmount;
        public double transactionTaxAmount;
        public string salesNumber;
        public string referenceNumber;
        public string sequenceNumber;
        public string gpszServerLoc;
        public string gpszServerPort;
        public string opName;
        public string tid;
        /// <summary>
        /// Kept as the text "true" or "false" rather than a bool; testButton_Click sets it from the
        /// Manual Entry check box.
        /// </summary>
        public string manualEntry = "false";
        public string transactionId;
        public string token;
        public string bankAuthCode;
        
        /// <summary>
        /// Values from the subsequent-payment group box, copied as raw text, so a box left blank
        /// yields an empty string rather than null.
        /// </summary>
        public string totalInstallments;
        public string paymentIndex;
        public string recurringType;
        public string customerId;
        public string paymentReference;
        
        /// <summary>
        /// Pay-at-table values. The three doubles in this group change only when their text box is
        /// non-empty. An empty box keeps the value from an earlier click, or 0 on the first.
        /// </summary>
        public string posId;
        public string filterKey;
        public string lookupKey;
        public double totalAmount;
        public double amountDue;
        public double otherAmount;
        public string requestId;
        public string paymentIdKey;
        public string paymentType;
        /// <summary>
        /// Parsed from a box whose designer default is "-1". It is parsed on every click, even
        /// while the box is disabled.
        /// </summary>
        public double floorLimit;
        public bool useAVS;
        public string billFirstName;
        public string billLastName;
        public string billStreet1;
        public string billStreet2;
        public string billCity;
        public string billState;
        public string billZipCode;
        /// <summary>
        /// Filled only by addItemButton_Click. Each form instance gets a fresh buffer in the
        /// constructor, so items never carry over between dialogs.
        /// </summary>
        public OPS.SaleItem[] Items;
        public int SaleItemLength;

        /// <summary>
        /// One of "sale", "refund", "preauth", "finalauth" or "TopUp", with that exact casing. If
        /// no reversal radio button is checked it keeps its previous value, which is null at first.
        /// </summary>
        public string reversalType;
        public bool enableTokenCreation;
        public string offlineAuthId;
        public bool duplicateFlag;
        /// <summary>
        /// Text of the selected receipt-type item, or "1" when nothing is selected.
        /// </summary>
        public string receiptType;

        public TestTransactionForm(long sequenceNum)
        {
            // Pads the sequence number to at least three digits: 7 becomes "007", while 1234 stays
            // "1234".
            const string fillFormat = "000";
            manualEntry = "false";
            // Must run before any control is touched, because it creates every control this
            // constructor configures.
            InitializeComponent();

            sequenceNumberTextBox.Text = sequenceNum.ToString();
            // Pressing Enter in the form triggers the same handler as clicking Run Test.
            AcceptButton = testButton;

            // These defaults keep the unconditional amount and tip parses in testButton_Click from
            // failing when the user runs a test without typing amounts.
            amountTextBox.Text = "0.00";
            tipTextBox.Text = "0.00";
            taxAmountTextBox.Text = "0.00";

            string suffix = sequenceNum.ToString(fillFormat);
            string prefix = DateTime.Now.ToString("yyyyMMdd");
            // The reference is the local date as yyyyMMdd followed by the padded sequence. For
            // example, sequence 42 gives the eight date digits followed by "042".
            requesterTransRefNumTextBox.Text = prefix + suffix;

            // Everything starts disabled, and the transaction-type handler enables the fields a
            // chosen type needs.
            amountTextBox.Enabled = false;
            tipTextBox.Enabled = false;
            taxAmountTextBox.Enabled = false;
            salesNumberTextBox.Enabled = false;
            requesterTransRefNumTextBox.Enabled = false;
            sequenceNumberTextBox.Enabled = false;
            transactionIdTextBox.Enabled = false;
            operatorName.Enabled = false;
            pinPadID.Enabled = false;
            bankAuthTextBox.Enabled = false;
            tokenTextBox.Enabled = false;
            manualEntrycheckBox.Enabled = false;

            paymentReferenceTextBox.Enabled = false;
            paymentIndexTextBox.Enabled = false;
            totalInstallmentsTextBox.Enabled = false;
            recurringTypeComboBox.Enabled = false;
            customerIdTextBox.Enabled = false;
            floorLimittextBox.Enabled = false;

            // Assigning the selection raises SelectedIndexChanged, so the type handler and Reset
            // run here. The handler reads Program.displayWindow.gateway, so that window must
            // already exist when this form is constructed.
            TransactionTypeComboBox.SelectedItem = "Ping";

            // The item buffer starts with room for ten and grows when full. SaleItemLength counts the filled slots and
            // is also the index the next added item goes to. Callers should read only the first
            // SaleItemLength entries.
            Items = new OPS.SaleItem[10];
            SaleItemLength = 0;

            // The reversal choices are enabled only by the Reversal and void branches of the type
            // handler.
            saleReversalBtn.Enabled = false;
            refundReversalButton.Enabled = false;
            preAuthReversalButton.Enabled = false;
            finalAuthReversalButton.Enabled = false;

            // Offline auth id, duplicate flag and receipt type stay off until a type that uses
            // them is chosen.
            enableTokenCreation = false;
            OfflineAuthIdTextBox.Enabled = false;
            duplicateFlagCheckBox.Enabled = false;
            ReceiptTypeComboBox.Enabled = false;

        }

        private void testButton_Click(object sender, EventArgs e)
        {
            // Values are read whether or not the control is enabled, so a disabled control still
            // contributes whatever text or check state it holds.
            transactionType = TransactionTypeComboBox.Text;
            // Invariant-culture parse: "12.50" gives 12.5, and because thousands separators are
            // accepted, "12,50" gives 1250. Empty or non-numeric text throws FormatException, so
            // the rest of this method, including DialogResult, is not reached.
            transactionAmount = Convert.ToDouble(amountTextBox.Text, CultureInfo.InvariantCulture);
            tipAmount = Convert.ToDouble(tipTextBox.Text, CultureInfo.InvariantCulture);
            referenceNumber = requesterTransRefNumTextBox.Text;
            sequenceNumber = sequenceNumberTextBox.Text;
            transactionId = transactionIdTextBox.Text;
            token = tokenTextBox.Text;
            bankAuthCode = bankAuthTextBox.Text;
            gpszServerLoc = gpszServerLocation.Text;
            gpszServerPort = gprzServerPort.Text;
            opName = operatorName.Text;
            customerId = customerIdTextBox.Text;
            totalInstallments = totalInstallmentsTextBox.Text;
            paymentIndex = paymentIndexTextBox.Text;
            recurringType = recurringTypeComboBox.Text;
            paymentReference = paymentReferenceTextBox.Text;

            // Parsed unconditionally like amount and tip, relying on the designer default "-1"
            // when the user never edits it.
            floorLimit = Convert.ToDouble(floorLimittextBox.Text, CultureInfo.InvariantCulture);
            useAVS = useAVSCheckBox.Checked;
            billFirstName = BillFirstNameTextBox.Text;
            billLastName = BillLastNameTextbox.Text;

            billStreet1 = billingStreet1TextBox.Text;
            billStreet2 = billingStreet2Textbox.Text;
            billCity = billingCityTextBox.Text;
            billState = billingStateTextBox.Text;
            billZipCode = billingZipTextbox.Text;

            posId = posIdTextBox.Text;
            filterKey = filterKeyTextBox.Text;
            lookupKey = lookupKeyTextBox.Text;
            // Read on every click, although only a few transaction types enable this check box.
            enableTokenCreation = TokenCreationCheckBox.Checked;
            offlineAuthId = OfflineAuthIdTextBox.Text;

            // Optional amounts are parsed only when text is present, so an empty box leaves the
            // field unchanged rather than zeroing it.
            if (!string.IsNullOrEmpty(totalAmountTextBox.Text))
            {
                totalAmount = Convert.ToDouble(totalAmountTextBox.Text, CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(amountDueTextBox.Text))
            {
                amountDue = Convert.ToDouble(amountDueTextBox.Text, CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(otherAmountTextBox.Text))
            {
                otherAmount = Convert.ToDouble(otherAmountTextBox.Text, CultureInfo.InvariantCulture);
            }

            // Tax follows the same rule, but the constructor's "0.00" default means it normally
            // has text.
            if (!string.IsNullOrEmpty(taxAmountTextBox.Text))
            {
                transactionTaxAmount = Convert.ToDouble(taxAmountTextBox.Text, CultureInfo.InvariantCulture);
            }

            salesNumber = salesNumberTextBox.Text;
            requestId = requestIdTextBox.Text;
            paymentIdKey = paymentIdKeyTextBox.Text;
            // Combo box text, which is empty until the user picks a payment type.
            paymentType = paymentTypeComboBox.Text;
            duplicateFlag = duplicateFlagCheckBox.Checked;
            // SelectedItem is null until an item is picked, hence the "1" fallback. The receipt
            // reprinting type selects index 0, which also yields "1".
            receiptType = ReceiptTypeComboBox.SelectedItem?.ToString() ?? "1";


            // The PIN pad id, default "-1", is stored as tid without parsing.
            tid = pinPadID.Text;

            if (manualEntrycheckBox.Checked)
            {
                manualEntry = "true";
            }
            else
            {
                manualEntry = "false";
            }

            // Checked in this order, so the first checked button wins. The five buttons share one
            // group box, so normally only one is checked.
            if (saleReversalBtn.Checked)
            {
                reversalType = "sale";
            }
            else if (refundReversalButton.Checked)
            {
                reversalType = "refund";
            }
            else if (preAuthReversalButton.Checked)
            {
                reversalType = "preauth";
            }
            else if (finalAuthReversalButton.Checked)
            {
                reversalType = "finalauth";
            }
            else if (topUpReversalButton.Checked)
            {
                reversalType = "TopUp";
            }

            // Setting DialogResult before Close makes ShowDialog return OK, which tells the caller
            // the public fields are populated.
            DialogResult = DialogResult.OK;
            Close();

        }
        
        // Let the user view the available features and gives them some control in verifying what the client is sending
        private void TransactionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Branches below match this text exactly, so renaming an entry in the designer's list
            // requires the same change here.
            string selected = TransactionTypeComboBox.SelectedItem.ToString();
            // Used only to switch a few types into an alternative layout when it equals one
            // specific gateway name, compared case-insensitively. A null or blank value skips that
            // layout.
            string gateway = Program.displayWindow.gateway;

            // Restores every caption some branch may rename, so switching types never leaves a
            // stale label such as "PIN" or "Terminal Id".
            tokenCardNoLabel.Text = "Token";
            authCodeLabel.Text = "Bank Auth Code";
            
            label27.Text = "Sales Number";
            label4.Text = "Amount";
            label28.Text = "Tip";
            label8.Text = "Operator Name";
            label27.Text = "Sales Number";
            label3.Text = "Requester Trans RefNum";
            label1.Text = "Transaction Id";


            useAVSCheckBox.Text = "Use AVS";
            TokenCreationCheckBox.Text = "Create Token";
            BillFirstNameLabel.Text = "First Name";
            BillLastNameLabel.Text = "Last Name";
            billStreet1Label.Text = "Street Line 1";
            BillingStreet2Label.Text = "Street Line 2";
            billingCityLabel.Text = "City";
            billingZipLabel.Text = "Zip Code";

           
            label21.Text = "POS Id";
            label20.Text = "Filter Key";
            label19.Text = "Lookup Key";
            label24.Text = "Payment Id Key";
            label26.Text = "Request Id";
            AVSGroupBox.Text = "Billing Info";
            groupBox1.Text = "GlobalPaymentService Subsequent Payment";
            groupBox2.Text = "Pay@Table";

            // Baseline for controls Reset does not cover: the subsequent-payment, pay-at-table and
            // reversal controls start disabled and each branch re-enables its own.
            paymentReferenceTextBox.Enabled = false;
            paymentIndexTextBox.Enabled = false;
            totalInstallmentsTextBox.Enabled = false;
            recurringTypeComboBox.Enabled = false;
            customerIdTextBox.Enabled = false;
            floorLimittextBox.Enabled = false;
            posIdTextBox.Enabled = false;
            filterKeyTextBox.Enabled = false;
            lookupKeyTextBox.Enabled = false;
            totalAmountTextBox.Enabled = false;
            amountDueTextBox.Enabled = false;
            otherAmountTextBox.Enabled = false;
            paymentTypeComboBox.Enabled = false;
            paymentIdKeyTextBox.Enabled = false;
            requestIdTextBox.Enabled = false;
            saleReversalBtn.Enabled = false;
            refundReversalButton.Enabled = false;
            preAuthReversalButton.Enabled = false;
            finalAuthReversalButton.Enabled = false;

            // Ping needs no inputs, so everything Reset disables stays off.
            if (selected.Equals("Ping"))
            {
                Reset();
            }
            else if (selected.Equals("GlobalPaymentService Void"))
            {
                // Void enables the payment reference, auth code and four reversal choices, with
                // Sale pre-checked so a reversal type is always reported.
                Reset();
                paymentReferenceTextBox.Enabled = true;
                bankAuthTextBox.Enabled = true;

                saleReversalBtn.Enabled = true;
                saleReversalBtn.Checked = true;
                refundReversalButton.Enabled = true;
                refundReversalButton.Checked = false;
                preAuthReversalButton.Enabled = true;
                preAuthReversalButton.Checked = false;
                finalAuthReversalButton.Enabled = true;
                finalAuthReversalButton.Checked = false;
            }
            else if (selected.Equals("Forward Offline Transaction"))
            {
                // Offline forwarding uses only operator, reference and customer id.
                Reset();

                operatorName.Enabled = true;
                requesterTransRefNumTextBox.Enabled = true;
                customerIdTextBox.Enabled = true;
                label13.Text = "Customer ID";

            }
            else if (selected.Contains("SVC"))
            {
                // Every stored-value entry starts with "SVC", so all of them land here. After
                // Reset, each sub-branch enables the token box, relabelled as card number or
                // payment reference, and where needed the auth-code box relabelled as PIN.
                Reset();
                paymentTypeComboBox.Enabled = false;
                recurringTypeComboBox.Enabled = false;
                finalAuthReversalButton.Enabled = false;
                preAuthReversalButton.Enabled = false;
                refundReversalButton.Enabled = false;
                saleReversalBtn.Enabled = false;
                amountDueTextBox.Enabled = false;
                customerIdTextBox.Enabled = false;
                filterKeyTextBox.Enabled = false;
                floorLimittextBox.Enabled = false;
                ItemTotalAmountTextbox.Enabled = false;
                lookupKeyTextBox.Enabled = false;
                otherAmountTextBox.Enabled = false;
                paymentIdKeyTextBox.Enabled = false;
                paymentIndexTextBox.Enabled = false;
                paymentReferenceTextBox.Enabled = false;
                posIdTextBox.Enabled = false;
                requestIdTextBox.Enabled = false;
                totalAmountTextBox.Enabled = false;
                totalInstallmentsTextBox.Enabled = false;
                // Creating a card needs only the amount.
                if (selected.Equals("SVC Create Card"))
                {
                    amountTextBox.Enabled = true;
                }
                else if (selected.Equals("SVC PreAuth"))
                {
                    tokenTextBox.Enabled = true;
                    amountTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
                else if (selected.Equals("SVC Capture"))
                {
                    // For capture, reversal and cancel, the token box carries a payment reference
                    // rather than a card number, and the value still reaches the token field.
                    tokenTextBox.Enabled = true;
                    amountTextBox.Enabled = true;
                    requesterTransRefNumTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Payment Reference";
                }
                else if (selected.Equals("SVC Sale"))
                {
                    tokenTextBox.Enabled = true;
                    amountTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    requesterTransRefNumTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
                else if (selected.Equals("SVC Reversal"))
                {
                    tokenTextBox.Enabled= true;
                    tokenCardNoLabel.Text = "Payment Reference";
                }
                else if (selected.Equals("SVC Balance Inquiry"))
                {
                    tokenTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
                else if (selected.Equals("SVC Reload"))
                {
                    amountTextBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
                else if (selected.Equals("SVC Activate Card"))
                {
                    tokenTextBox.Enabled = true;
                    amountTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
                else if (selected.Equals("SVC Cancel Card"))
                {
                    tokenTextBox.Enabled = true;
                    amountTextBox.Enabled = true;
                    //Here the 'token' variable is for the payment reference since it is not PCI.
                    tokenCardNoLabel.Text = "Payment Reference";
                }
                else if (selected.Equals("SVC Cash Back"))
                {
                    tokenTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Stored Value Card Number";
                    authCodeLabel.Text = "PIN";
                }
            }
            else
            {
                // Remaining types start with the common fields, billing group and item group
                // enabled. Branches that call Reset discard this and enable their own subset,
                // while the others only add to it.
                amountTextBox.Enabled = true;
                tipTextBox.Enabled = true;
                taxAmountTextBox.Enabled = true;
                salesNumberTextBox.Enabled = true;

                requesterTransRefNumTextBox.Enabled = true;
                sequenceNumberTextBox.Enabled = true;
                transactionIdTextBox.Enabled = true;
                operatorName.Enabled = true;
                pinPadID.Enabled = true;
                manualEntrycheckBox.Enabled = true;
                AVSGroupBox.Enabled = true;
                ItemBox.Enabled = true;



                // After Reset, this enables the subsequent-payment fields, offline auth id and
                // token, and keeps the PIN pad off. The recurring-type handler then decides
                // whether total installments is editable.
                if (selected.Equals("GlobalPaymentService Payment"))
                {
                    Reset(); //Resets the fields to the default setting to allow back and forth without restarting application

                    amountTextBox.Enabled = true;
                    paymentReferenceTextBox.Enabled = true;
                    paymentIndexTextBox.Enabled = true;
                    totalInstallmentsTextBox.Enabled = true;
                    recurringTypeComboBox.Enabled = true;
                    customerIdTextBox.Enabled = true;
                    pinPadID.Enabled = false;
                    ItemBox.Enabled = true;
                    OfflineAuthIdTextBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                }
                else if (selected.Equals("GlobalPaymentService Refund"))
                {
                    Reset(); //Resets the fields to the default setting to allow back and forth without restarting application

                    amountTextBox.Enabled = true;
                    paymentReferenceTextBox.Enabled = true;
                    OfflineAuthIdTextBox.Enabled = true;
                    pinPadID.Enabled = false;
                    tokenTextBox.Enabled = true;
                }
                else if (selected.Equals("PAT Open Check"))
                {
                    // Pay-at-table types add their group's fields on top of the common ones
                    // without calling Reset. Open Check keeps the item box enabled, while Close
                    // Check and Add Payment disable it.
                    posIdTextBox.Enabled = true;
                    filterKeyTextBox.Enabled = true;
                    lookupKeyTextBox.Enabled = true;
                    totalAmountTextBox.Enabled = true;
                    amountDueTextBox.Enabled = true;
                    otherAmountTextBox.Enabled = true;
                    ItemBox.Enabled = true;
                }
                else if (selected.Equals("PAT Close Check"))
                {
                    posIdTextBox.Enabled = true;
                    ItemBox.Enabled = false;
                }
                else if (selected.Equals("PAT Add Payment"))
                {
                    posIdTextBox.Enabled = true;
                    filterKeyTextBox.Enabled = true;
                    lookupKeyTextBox.Enabled = true;
                    totalAmountTextBox.Enabled = true;
                    amountDueTextBox.Enabled = true;
                    otherAmountTextBox.Enabled = true;
                    paymentTypeComboBox.Enabled = true;
                    paymentIdKeyTextBox.Enabled = true;
                    requestIdTextBox.Enabled = true;
                    ItemBox.Enabled = false;
                }
                else if (selected.Equals("PAT Get Payments"))
                {
                    posIdTextBox.Enabled = true;
                }
                else if (selected.Equals("PAT Acknowledge Payments"))
                {
                    posIdTextBox.Enabled = true;
                    totalAmountTextBox.Enabled = true;
                    amountDueTextBox.Enabled = true;
                    paymentIdKeyTextBox.Enabled = true;
                }
                else if (selected.Equals("PAT Get and Acknowledge Payments"))
                {
                    posIdTextBox.Enabled = true;
                    totalAmountTextBox.Enabled = true;

                }
                else if (selected.Equals("Sale"))
                {
                    // In the alternative layout, Reset runs after the token, customer and AVS
                    // lines and undoes them. Only the fields listed after it end up enabled,
                    // including Create Token, which the Sale type enables only here.
                    tokenTextBox.Enabled = true;
                    customerIdTextBox.Enabled = true;
                    floorLimittextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                    bankAuthTextBox.Enabled = false;
                    if (!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.OrdinalIgnoreCase))
                    {
                        Reset(); //Resets the fields to the default setting to allow back and forth without restarting application
                        customerIdTextBox.Enabled = true;
                        pinPadID.Enabled = true;
                        amountTextBox.Enabled = true;
                        requesterTransRefNumTextBox.Enabled = true;
                        sequenceNumberTextBox.Enabled = true;
                        operatorName.Enabled = true;
                        tipTextBox.Enabled = true;
                        salesNumberTextBox.Enabled = true;
                        manualEntrycheckBox.Enabled = true;
                        TokenCreationCheckBox.Enabled = true;
                        ItemBox.Enabled = true;
                        floorLimittextBox.Enabled = false;
                    }
                }
                else if (selected.Equals("Refund"))
                {
                    useAVSCheckBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                    if (!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.OrdinalIgnoreCase))
                    {
                        // Same pattern as Sale: the alternative layout keeps amount, references,
                        // manual entry and operator only.
                        Reset(); //Resets the fields to the default setting to allow back and forth without restarting application
                        amountTextBox.Enabled = true;
                        requesterTransRefNumTextBox.Enabled = true;
                        sequenceNumberTextBox.Enabled = true;
                        manualEntrycheckBox.Enabled = true;
                        operatorName.Enabled = true;
                    }
                }
                else if (selected.Equals("Pre-Authorization"))
                {
                    // Pre-authorization and top-up enable the same extra controls. Neither calls
                    // Reset, so the common fields stay enabled as well.
                    useAVSCheckBox.Enabled = true;
                    floorLimittextBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                }
                else if (selected.Equals("Re-Authorization/ TopUp"))
                {
                    useAVSCheckBox.Enabled = true;
                    floorLimittextBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                }
                else if (selected.Equals("Completion"))
                {
                    bankAuthTextBox.Enabled = true;
                    tokenTextBox.Enabled = true;
                    floorLimittextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                }
                else if (selected.Equals("Transaction Inquiry"))
                {
                    // Inquiry keeps the references and ids but turns off the amount fields the
                    // common block enabled.
                    amountTextBox.Enabled = false;
                    tipTextBox.Enabled = false;
                    taxAmountTextBox.Enabled = false;
                    operatorName.Enabled = true;
                    pinPadID.Enabled = false;
                    useAVSCheckBox.Enabled = true;
                    salesNumberTextBox.Enabled = false;
                    if (!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.OrdinalIgnoreCase))
                    {     
                        // In the alternative layout the sales number, token and auth-code boxes
                        // are relabelled. Their values still reach salesNumber, token and
                        // bankAuthCode, only with those other meanings.
                        Reset(); //Resets the fields to the default setting to allow back and forth without restarting application
                        requesterTransRefNumTextBox.Enabled = true;
                        sequenceNumberTextBox.Enabled = true;
                        salesNumberTextBox.Enabled = true;
                        label27.Text = "Sale ID";
                        tokenTextBox.Enabled = true;
                        tokenCardNoLabel.Text = "Service ID";
                        bankAuthTextBox.Enabled = true;
                        authCodeLabel.Text = "Message Category Type";
                        operatorName.Enabled = true;
                    }
                }
                else if (selected.Equals("Token Request"))
                {
                    // A token request carries no amounts, and the token and auth boxes stay off
                    // because the token is what is being requested.
                    amountTextBox.Enabled = false;
                    tipTextBox.Enabled = false;
                    taxAmountTextBox.Enabled = false;
                    salesNumberTextBox.Enabled = false;
                    operatorName.Enabled = true;
                    pinPadID.Enabled = true;

                    customerIdTextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                    bankAuthTextBox.Enabled = false;
                    tokenTextBox.Enabled = false;
                    OfflineAuthIdTextBox.Enabled = false;
                }
                else if (selected.Equals("Delete"))
                {
                    tokenTextBox.Enabled = true;
                    useAVSCheckBox.Enabled = true;
                }
                else if (selected.Equals("Reversal"))
                {
                    // Sale is pre-checked so a reversal type is always chosen. In the alternative
                    // layout the buttons are disabled but Sale stays checked, so testButton_Click
                    // still reports "sale", and the token box is relabelled Timestamp.
                    saleReversalBtn.Enabled = true;
                    refundReversalButton.Enabled = true;
                    preAuthReversalButton.Enabled = true;
                    finalAuthReversalButton.Enabled = true;
                    saleReversalBtn.Checked = true;
                    refundReversalButton.Checked = false;
                    preAuthReversalButton.Checked = false;
                    finalAuthReversalButton.Checked = false;
                    useAVSCheckBox.Enabled = true;
                    if (!string.IsNullOrWhiteSpace(gateway) && gateway.Equals("Adyen", StringComparison.OrdinalIgnoreCase))
                    {
                        Reset(); //Resets the fields to the default setting to allow back and forth without restarting application
                        amountTextBox.Enabled = true;
                        requesterTransRefNumTextBox.Enabled = true;
                        sequenceNumberTextBox.Enabled = true;
                        transactionIdTextBox.Enabled = true;
                        operatorName.Enabled = true;
                        tokenTextBox.Enabled = true;
                        tokenCardNoLabel.Text = "Timestamp";
                        saleReversalBtn.Enabled = false;
                        refundReversalButton.Enabled = false;
                        preAuthReversalButton.Enabled = false;
                        finalAuthReversalButton.Enabled = false;
                    }

                }
                else if (selected.Equals("Get Count of Offline Transactions"))
                {
                    // Only the server address and port are needed to count offline transactions.
                    Reset();
                    customerIdTextBox.Enabled = false;
                }
                else if (selected.Equals("Store Request File To GPS"))
                {
                    Reset();
                    // The token box is relabelled to carry a file path, which reaches the token
                    // field unchanged.
                    tokenTextBox.Enabled = true;
                    tokenCardNoLabel.Text = "Request File Location";
                    operatorName.Enabled = true;
                    customerIdTextBox.Enabled = false;
                }
                else if(selected.Equals("Store Request Object To GPS"))
                {
                    // Reuses the visible controls for a different record. Each control is
                    // relabelled, but testButton_Click stores it in its usual field: Auth Amount
                    // goes to transactionAmount, Capture Amount to tipAmount, Masked Pan to
                    // transactionId and Approval Code to posId. Billing state is the one billing
                    // box left disabled. The group titles are blanked here and restored by the
                    // caption block at the top on the next change.
                    Reset();
                    amountTextBox.Enabled = true;
                    label4.Text = "Auth Amount";
                    tipTextBox.Enabled = true;
                    label28.Text = "Capture Amount";
                    operatorName.Enabled = true;
                    label8.Text = "Terminal Id";
                    salesNumberTextBox.Enabled = true;
                    label27.Text = "Card Expiry Date";
                    requesterTransRefNumTextBox.Enabled = true;
                    label3.Text = "Card Type";
                    transactionIdTextBox.Enabled = true;
                    label1.Text = "Masked Pan";
                    tokenTextBox.Enabled = true;
                    bankAuthTextBox.Enabled = true;
                    authCodeLabel.Text = "Payment Status";
                    useAVSCheckBox.Enabled = true;
                    useAVSCheckBox.Text = "Recurring";
                    TokenCreationCheckBox.Enabled = true;
                    TokenCreationCheckBox.Text = "Dcc Used";
                    AVSGroupBox.Enabled = true;
                    BillFirstNameLabel.Text = "Device Txn Type";
                    BillLastNameLabel.Text = "Payment Method";
                    billStreet1Label.Text = "Receipt Txn Reference";
                    BillingStreet2Label.Text = "Payment Time";
                    billingCityLabel.Text = "Device Payment Result";
                    billingZipLabel.Text = "Gateway Txn Reference";
                    billingStateTextBox.Enabled = false;
                    paymentReferenceTextBox.Enabled = true;
                    OfflineAuthIdTextBox.Enabled = true;
                    customerIdTextBox.Enabled = true;
                    paymentIndexTextBox.Enabled = true;
                    recurringTypeComboBox.Enabled = false;
                    totalInstallmentsTextBox.Enabled = false;
                    posIdTextBox.Enabled = true;
                    label21.Text = "Approval Code";
                    filterKeyTextBox.Enabled = true;
                    label20.Text = "Client Txn Reference";
                    lookupKeyTextBox.Enabled = true;
                    label19.Text = "Ewallet Type";
                    paymentIdKeyTextBox.Enabled = true;
                    label24.Text = "Order Id";
                    requestIdTextBox.Enabled = true;
                    label26.Text = "Instrument Id";
                    AVSGroupBox.Text = string.Empty;
                    groupBox1.Text = string.Empty;
                    groupBox2.Text = string.Empty;
                }
                else if (selected.Equals("Create appsettings.json File"))
                {
                    Reset();
                    // Only the button caption changes. Reset, which most other branches call,
                    // restores "Run Test".
                    testButton.Text = "Create the file";
                }
                else if (selected.Equals("Windcave Receipt Reprinting"))
                {
                    Reset();
                    duplicateFlagCheckBox.Enabled = true;
                    ReceiptTypeComboBox.Enabled = true;
                    // Selecting index 0 shows "1", the same value testButton_Click falls back to.
                    ReceiptTypeComboBox.SelectedIndex=0;
                    requesterTransRefNumTextBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Disables the shared main-area controls, the billing and item groups, the Create Token
        /// and Use AVS check boxes and the offline auth id, and restores the Customer ID and Run
        /// Test captions. It does not touch the subsequent-payment, pay-at-table or reversal
        /// controls, which the type handler clears itself before calling this.
        /// </summary>
        private void Reset()
        {
            amountTextBox.Enabled = false;
            tipTextBox.Enabled = false;
            taxAmountTextBox.Enabled = false;
            salesNumberTextBox.Enabled = false;
            requesterTransRefNumTextBox.Enabled = false;
            sequenceNumberTextBox.Enabled = false;
            transactionIdTextBox.Enabled = false;
            operatorName.Enabled = false;
            pinPadID.Enabled = false;
            bankAuthTextBox.Enabled = false;
            tokenTextBox.Enabled = false;
            manualEntrycheckBox.Enabled = false;
            AVSGroupBox.Enabled = false;
            ItemBox.Enabled = false;
            TokenCreationCheckBox.Enabled = false;
            useAVSCheckBox.Enabled = false;
            label13.Text = "Customer ID";
            OfflineAuthIdTextBox.Enabled = false;
            testButton.Text = "Run Test";
        }

        private void recurringTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Installments are off unless "install" is chosen. "unscheduled" forces payment index
            // 1, and "recurring" only disables installments. Existing text is not cleared, so an
            // earlier installment count still reaches totalInstallments.
            totalInstallmentsTextBox.Enabled = false;

            string selection = recurringTypeComboBox.SelectedItem.ToString();

            if (selection == "install")
            {
                totalInstallmentsTextBox.Enabled = true;
            }
            else if (selection == "unscheduled")
            {
                paymentIndexTextBox.Text = "1";
            }
        }

        private void addItemButton_Click(object sender, EventArgs e)
        {
            // Builds one item from the item box. Each numeric box is parsed only when non-blank,
            // so a blank box leaves that property at the SaleItem default. A non-numeric entry
            // throws before the item is stored, leaving the count unchanged.
            OPS.SaleItem item = new OPS.SaleItem();

            if (!string.IsNullOrWhiteSpace(itemIdTextbox.Text))
            {
                // Id and quantity are parsed as integers, so "2.5" throws FormatException.
                item.Id = Convert.ToInt32(itemIdTextbox.Text, CultureInfo.InvariantCulture);
            }

            item.ProductCode = productCodeTextBox.Text;

            if (!string.IsNullOrWhiteSpace(unitPriceTextbox.Text))
            {
                item.UnitPrice = Convert.ToDouble(unitPriceTextbox.Text, CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrWhiteSpace(quantityTextbox.Text))
            {
                item.Quantity = Convert.ToInt32(quantityTextbox.Text, CultureInfo.InvariantCulture);
            }

            // The flag is a one-letter string, "Y" or "N".
            item.TaxIncludedFlag = taxIncludedCheckBox.Checked ? "Y" : "N";

            if (!string.IsNullOrWhiteSpace(itemTaxAmountTextbox.Text))
            {
                item.TaxAmount = Convert.ToDouble(itemTaxAmountTextbox.Text, CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrWhiteSpace(ItemTotalAmountTextbox.Text))
            {
                item.TotalAmount = Convert.ToDouble(ItemTotalAmountTextbox.Text, CultureInfo.InvariantCulture);
            }

            // Apostrophes are stripped from name and description; for example, "Chef's Salad"
            // becomes "Chefs Salad".
            item.ProductName = productNameTextBox.Text.Contains("'") ? productNameTextBox.Text.Replace("'", "") : productNameTextBox.Text;
            item.ProductDescription = prodDescripTextBox.Text.Contains("'") ? prodDescripTextBox.Text.Replace("'", "") : prodDescripTextBox.Text;

            // Doubles the capacity when full: 10, then 20, then 40. Since the count is the next
            // free index, growth happens exactly when the 11th, 21st or 41st item is added.
            if (SaleItemLength >= Items.Length)
            {
                Array.Resize(ref Items, Items.Length * 2);
            }
            Items[SaleItemLength] = item;

            SaleItemLength++;

            // Shows the number the next item will get: after the first add the count is 1 and the
            // button reads "Add Item #2".
            addItemButton.Text = string.Format("Add Item #{0}", SaleItemLength + 1);
        }
    }
}
