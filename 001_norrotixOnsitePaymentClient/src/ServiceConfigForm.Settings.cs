/*
 * Copies payment service settings between the nested serviceConfig.paymentServiceConfig object and
 * the form's controls, one block per gateway or service section. UpdateForm pushes stored values
 * into text boxes, check boxes, combo boxes and numeric controls. Along the way it turns numbers
 * into strings and decrypts stored secrets that start with a "*~*" marker. UpdateServiceConfig
 * reads the same controls back, parsing numeric text and then calling the config sections' own
 * encrypt methods on the secrets. The two methods mirror each other field by field, so a setting
 * handled in only one of them is either never shown or never written back. Search_Click only fills
 * the triPos config file path box from a file picker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valrirex.Library;
using System.IO;
using System.Globalization;
using Newtonsoft.Json;
using norrotix.OnsitePaymentClient;
using norrotix.OnsitePaymentCommon;

namespace norrotix.OnsitePaymentClient
{
  public partial class ServiceConfigForm : Form
  {
    /// <summary>
    /// Fills the controls from serviceConfig, which must already hold every nested section, since
    /// each line walks the chain with no null checks. Assigning a NumericUpDown Value outside its
    /// Minimum..Maximum throws ArgumentOutOfRangeException, so the stored day counts must fit the
    /// two day controls' ranges.
    /// </summary>
    public void UpdateForm()
    {
      // Logging location and the OPS log retention in days; the day count goes into a numeric
      // control, not a text box.
      loggingLocationTextBox.Text = serviceConfig.paymentServiceConfig.logging.Location;
      opsLogFileDaysCtrl.Value = serviceConfig.paymentServiceConfig.logging.opsLogFileDays;
      // 3cx payment
      ChannelComboBox.SelectedItem = serviceConfig.paymentServiceConfig.threeCxPayment.Channel;
      // Setting SelectedItem picks the list entry equal to the stored string, so stored values are
      // expected to match the combo's item texts; UpdateServiceConfig writes these back only when
      // an entry is selected.
      DataLinkComboBox.SelectedItem = serviceConfig.paymentServiceConfig.threeCxPayment.DataLink;
      EmvTerminalComboBox.SelectedItem = serviceConfig.paymentServiceConfig.threeCxPayment.EMVTerminal;
      RequesterLocationIDTextBox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.RequesterLocationID;
      TIDtextBox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.TID;
      URLtextBox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.URL;
      enablePayAtTableCheckBox.Checked = serviceConfig.paymentServiceConfig.threeCxPayment.EnablePayAtTable;
      pingPinPadCheckBox.Checked = serviceConfig.paymentServiceConfig.threeCxPayment.PingPinPad;
      payAtTablePortListenerTexBox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.PayAtTablePortListener;
      payAtTableIPListenerTexBox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.PayAtTableIPListener;
      merchantIdTextbox.Text = serviceConfig.paymentServiceConfig.threeCxPayment.MerchantId;
      handShakeCheckBox.Checked = serviceConfig.paymentServiceConfig.threeCxPayment.UseHandshake;
      // triPos
      triPosServiceAddress.Text = serviceConfig.paymentServiceConfig.triPos.Address;
      triPosConfigFile.Text = serviceConfig.paymentServiceConfig.triPos.ConfigFile;
      triPosServicePort.Text = serviceConfig.paymentServiceConfig.triPos.Port;
      triPosContentType.Text = serviceConfig.paymentServiceConfig.triPos.ContentType;
      triPosApplicationID.Text = serviceConfig.paymentServiceConfig.triPos.ApplicationId;
      allowDebitCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.AllowDebit;
      allowManualCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.AllowManual;
      AllowPartialCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.PartialAuth;
      CheckForDuplicatesCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.CheckDuplicate;
      confirmOriginalAmtCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.ConfirmOriginalAmount;
      // Prompt-for-signature and market code use Text rather than SelectedItem, so any stored
      // string is shown even if it is not one of the list entries.
      promptForSigComboBox.Text = serviceConfig.paymentServiceConfig.triPos.PromptForSignature;
      SupportGiftCheckBox.Checked = serviceConfig.paymentServiceConfig.triPos.SupportGiftCard;
      laneIDtextBox.Text = serviceConfig.paymentServiceConfig.triPos.LaneId.ToString();
      // Formatted with the invariant culture, so 25.5 shows as "25.5" even where the system uses a
      // comma, matching the invariant Double.Parse in UpdateServiceConfig so the value
      // round-trips.
      sigThresholdTextBox.Text = serviceConfig.paymentServiceConfig.triPos.SignatureThreshold.ToString(CultureInfo.InvariantCulture);
      marketCodeComboBox.Text = serviceConfig.paymentServiceConfig.triPos.MarketCode;
      // Six schema paths, Reporting, Services and Transaction for each of the cert and production
      // sets, each kept in its own text box.
      certificationReporting.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Reporting;
      certificationServices.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Services;
      certificationTransaction.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Transaction;
      productionReporting.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Reporting;
      productionServices.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Services;
      productionTransaction.Text = serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Transaction;
      //payment common
      GatewaySelectionComboBox.SelectedItem = serviceConfig.paymentServiceConfig.paymentCommonConfig.Gateway;
      // Numeric common settings are shown as plain integer text and parsed back with Int32.Parse
      // when saved.
      paymentServicePort.Text = serviceConfig.paymentServiceConfig.paymentCommonConfig.Port.ToString();
      monitorUtilitytextBox.Text = serviceConfig.paymentServiceConfig.paymentCommonConfig.MonitorUtility;
      TimeoutTextBox.Text = serviceConfig.paymentServiceConfig.paymentCommonConfig.Timeout.ToString();
      CertificateSubjectNameTextBox.Text = serviceConfig.paymentServiceConfig.paymentCommonConfig.CertificateSubjectName;
      OPCMonitorPortTextBox.Text = serviceConfig.paymentServiceConfig.paymentCommonConfig.OPCMonitorPort.ToString();
      // FreedomPay settings sit under the payment common block here, but they come from the
      // separate freedomPay section.
      FreedomPayLaneIDTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.LaneId.ToString();
      FreedomPayMerchantIDTextbox.Text = serviceConfig.paymentServiceConfig.freedomPay.MerchantId;
      FreedomPayStoreIDTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.storeId;
      FreedomPayTerminalIdTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.terminalId;
      FreedomPayWorkstationIDTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.workstationId;
      FreedomPayURLTextbox.Text = serviceConfig.paymentServiceConfig.freedomPay.Address;
      FreedomPayFileLocationTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.ConfigFile;
      FreedomPayPortTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.Port.ToString();
      FreedomPayRequestTimeoutTextBox.Text = serviceConfig.paymentServiceConfig.freedomPay.RequestTimeout.ToString();
      FreedomPayPartialAuthCheckBox.Checked = serviceConfig.paymentServiceConfig.freedomPay.partialAuth;
      FreedomPATEnableCheckBox.Checked = serviceConfig.paymentServiceConfig.freedomPay.PayAtTableEnable;
      FreedomPATURLBox.Text = serviceConfig.paymentServiceConfig.freedomPay.PayAtTableURL;
      FreedomPATPortBox.Text = serviceConfig.paymentServiceConfig.freedomPay.PayAtTablePort;
      //global payment
      clientIDtextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentService.clientId;
      string key = serviceConfig.paymentServiceConfig.globalPaymentService.clientSecret;
      // A null or empty GPS secret runs neither branch, so clientSecretTextBox keeps whatever text
      // it already had.
      if(key != null && key.Length > 0)
      {
        // IndexOf returning 0 means the text begins with the three-character marker; for "*~*abc",
        // Remove(0, 3) leaves "abc", which DecryptData turns back into the secret shown in the
        // box, using the VALRIREX_ENC_KEY constant.
        if(key.IndexOf("*~*") == 0)
        {
          key = key.Remove(0, 3);
          clientSecretTextBox.Text = Valrirex.Library.Encryption.DecryptData(key, OnsitePaymentCommon.Constants.VALRIREX_ENC_KEY);
        }
        else
        {
          // Without the marker the stored text is taken as already plain and shown unchanged.
          clientSecretTextBox.Text = key;
        }
      }      
      norrotixStackTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentService.tokenBaseUrl;
      baseUrl.Text = serviceConfig.paymentServiceConfig.globalPaymentService.baseUrl;
      passportClient.Text = serviceConfig.paymentServiceConfig.globalPaymentService.norrotixPassportClient;
      EnableCheckBox.Checked = serviceConfig.paymentServiceConfig.globalPaymentService.enableGpsCheck;
      GpsCheckIntervalTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentService.gpsCheckInterval.ToString();
      SaveRequestToOPSCheckBox.Checked = serviceConfig.paymentServiceConfig.globalPaymentService.saveRequestToOPS;
      opsLocalFileDaysCtrl.Value = serviceConfig.paymentServiceConfig.globalPaymentService.opsLocalFileDays;
      // This only ever disables; when the check is on, the interval and status controls keep
      // whatever Enabled state they already had.
      if(!EnableCheckBox.Checked)
      {
        GpsCheckIntervalLabel.Enabled = false;
        GpsCheckIntervalTextBox.Enabled = false;
        GpsStatusLabel.Enabled = false;
      }
      OPSPollingCheckBox.Checked = serviceConfig.paymentServiceConfig.globalPaymentService.enableOpsPolling;
      OPSPollingIntervalTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentService.opsPollingInterval.ToString();
      // Same one-way rule for OPS polling: the interval controls are disabled when polling is off
      // and left as they are otherwise.
      if (!OPSPollingCheckBox.Checked)
      {
        OPSPollingIntervalLabel.Enabled = false;
        OPSPollingIntervalTextBox.Enabled = false;
      }
      // Stored value (SVC) settings come from their own globalPaymentServiceSVC section, separate
      // from the main GPS one above.
      storedValuePassportClient.Text = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.norrotixPassportClient;
      storedValueBaseUrl.Text = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.baseUrl;
      storedValueNorrotixStackTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.tokenBaseUrl;
      storedValueMerchantIDTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.merchantId;

      key = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.clientSecret;
      // Unlike the GPS secret, only null is skipped here; an empty string gives IndexOf -1, goes
      // to the else branch and clears the box.
      if (key != null)
      {
        if (key.IndexOf("*~*") == 0)
        {
          key = key.Remove(0, 3);
          // Uses the same marker handling and the same VALRIREX_ENC_KEY as the main GPS secret.
          storedValueClientSecretTextBox.Text = Valrirex.Library.Encryption.DecryptData(key, OnsitePaymentCommon.Constants.VALRIREX_ENC_KEY);
        }
        else
        {
          storedValueClientSecretTextBox.Text = key;
        }
      }
      storedValueClientIdTextBox.Text = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.clientId;
      // The whole stored value tab is switched on or off from the SVCenabled flag.
      storedValueTab.Enabled = serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.SVCenabled;

      // Subscribed only after the GPS boxes are filled, so filling them above does not raise
      // OnContentChangedGPSInput; later edits to any of these five boxes do.
      this.passportClient.TextChanged += OnContentChangedGPSInput;
      this.baseUrl.TextChanged += OnContentChangedGPSInput;
      this.norrotixStackTextBox.TextChanged += OnContentChangedGPSInput;
      this.clientSecretTextBox.TextChanged += OnContentChangedGPSInput;
      this.clientIDtextBox.TextChanged += OnContentChangedGPSInput;

      //adyen
      AdyenEnvironmentComboBox.Text = serviceConfig.paymentServiceConfig.adyen.Environment;
      AdyenTerminalIdTextBox.Text = serviceConfig.paymentServiceConfig.adyen.TerminalID;
      AdyenURLTextBox.Text = serviceConfig.paymentServiceConfig.adyen.Url;
      AdyenMerchantTextBox.Text = serviceConfig.paymentServiceConfig.adyen.Merchant;
      AdyenCurrencyTextBox.Text = serviceConfig.paymentServiceConfig.adyen.Currency;
      AdyenKeyIdentifierTextBox.Text = serviceConfig.paymentServiceConfig.adyen.EncyptionKeyIdentifier;
      // Same marker rule as the GPS secret, but decrypted with ADYEN_ENC_KEY rather than
      // VALRIREX_ENC_KEY; a null or empty passphrase leaves the box untouched.
      key = serviceConfig.paymentServiceConfig.adyen.EncyptionKeyPassphrase;
      if (key != null && key.Length > 0)
      {
        if (key.IndexOf("*~*") == 0)
        {
          key = key.Remove(0, 3);
          AdyenKeyPassphraseTextBox.Text = Valrirex.Library.Encryption.DecryptData(key, OnsitePaymentCommon.Constants.ADYEN_ENC_KEY);
        }
        else
        {
          AdyenKeyPassphraseTextBox.Text = key;
        }
      }     
      // The key version is an integer shown as text; UpdateServiceConfig reads it back with
      // Convert.ToInt32.
      AdyenKeyVersionTextBox.Text = serviceConfig.paymentServiceConfig.adyen.EncyptionKeyVersion.ToString();
      AdyenMerchantIdTextBox.Text = serviceConfig.paymentServiceConfig.adyen.MerchantId;
      AdyenAllowPartialApprovalCheckBox.Checked = serviceConfig.paymentServiceConfig.adyen.PartialAuth;

      //windcave
      WindcaveAPIURLTextbox.Text = serviceConfig.paymentServiceConfig.windcave.APIURL;
      WindcaveAPIUserTextbox.Text = serviceConfig.paymentServiceConfig.windcave.APIUser;
      WindcaveAPIKeyTextbox.Text = serviceConfig.paymentServiceConfig.windcave.APIKey;
      WindcaveMaxStatusThreadSecondsTextbox.Text = serviceConfig.paymentServiceConfig.windcave.MaxStatusThreadSeconds.ToString();
      WindcaveStationTextbox.Text = serviceConfig.paymentServiceConfig.windcave.Station;
      WindcaveCurrencyTextbox.Text = serviceConfig.paymentServiceConfig.windcave.Currency;
      WindcaveDeviceIdTextbox.Text = serviceConfig.paymentServiceConfig.windcave.DeviceId;
      WindcavePOSNameTextbox.Text = serviceConfig.paymentServiceConfig.windcave.POSName;
      WindcaveVendorIdTextbox.Text = serviceConfig.paymentServiceConfig.windcave.VendorId;
      WindcaveMerchantIdTextbox.Text = serviceConfig.paymentServiceConfig.windcave.MerchantId;
    }

    /// <summary>
    /// Writes control values back into serviceConfig in place, section by section; nothing here
    /// saves to disk. Int32.Parse and Double.Parse throw FormatException on empty or non-numeric
    /// text and OverflowException beyond their range. Assignments run in order, so when an
    /// exception leaves the method, every field before the failing line has already been changed.
    /// </summary>
    public void UpdateServiceConfig()
    {
      // logging
      serviceConfig.paymentServiceConfig.logging.Location = loggingLocationTextBox.Text;
      // NumericUpDown.Value is a decimal, and Convert.ToInt32 rounds it to the nearest integer
      // with ties to even (2.5 gives 2, 3.5 gives 4); whole numbers pass through unchanged.
      serviceConfig.paymentServiceConfig.logging.opsLogFileDays = Convert.ToInt32(opsLogFileDaysCtrl.Value, CultureInfo.InvariantCulture);
      // 3cx payment
      if(ChannelComboBox.SelectedItem != null)
        serviceConfig.paymentServiceConfig.threeCxPayment.Channel = ChannelComboBox.SelectedItem.ToString();
      // Each combo is written back only when an entry is selected, so an empty selection keeps the
      // earlier stored string instead of storing null.
      if(DataLinkComboBox.SelectedItem != null)
        serviceConfig.paymentServiceConfig.threeCxPayment.DataLink = DataLinkComboBox.SelectedItem.ToString();
      if(EmvTerminalComboBox.SelectedItem != null)
        serviceConfig.paymentServiceConfig.threeCxPayment.EMVTerminal = EmvTerminalComboBox.SelectedItem.ToString();
      serviceConfig.paymentServiceConfig.threeCxPayment.RequesterLocationID = RequesterLocationIDTextBox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.TID = TIDtextBox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.URL = URLtextBox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.EnablePayAtTable = enablePayAtTableCheckBox.Checked;
      serviceConfig.paymentServiceConfig.threeCxPayment.PingPinPad = pingPinPadCheckBox.Checked;
      serviceConfig.paymentServiceConfig.threeCxPayment.PayAtTablePortListener = payAtTablePortListenerTexBox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.PayAtTableIPListener = payAtTableIPListenerTexBox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.MerchantId = merchantIdTextbox.Text;
      serviceConfig.paymentServiceConfig.threeCxPayment.UseHandshake = handShakeCheckBox.Checked;

      //freedomPay
      serviceConfig.paymentServiceConfig.freedomPay.LaneId = Int32.Parse(FreedomPayLaneIDTextBox.Text, CultureInfo.InvariantCulture);
      // FreedomPay identifiers, addresses and the port are kept as text; only LaneId and
      // RequestTimeout are parsed to integers.
      serviceConfig.paymentServiceConfig.freedomPay.MerchantId = FreedomPayMerchantIDTextbox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.storeId = FreedomPayStoreIDTextBox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.terminalId = FreedomPayTerminalIdTextBox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.workstationId = FreedomPayWorkstationIDTextBox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.Address = FreedomPayURLTextbox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.ConfigFile = FreedomPayFileLocationTextBox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.Port = FreedomPayPortTextBox.Text;
      // Int32.Parse with the invariant culture accepts surrounding whitespace and a leading sign,
      // so " 30 " gives 30, but it rejects group separators such as "1,000".
      serviceConfig.paymentServiceConfig.freedomPay.RequestTimeout = Int32.Parse(FreedomPayRequestTimeoutTextBox.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.freedomPay.partialAuth = FreedomPayPartialAuthCheckBox.Checked;
      serviceConfig.paymentServiceConfig.freedomPay.PayAtTableEnable = FreedomPATEnableCheckBox.Checked;
      serviceConfig.paymentServiceConfig.freedomPay.PayAtTableURL = FreedomPATURLBox.Text;
      serviceConfig.paymentServiceConfig.freedomPay.PayAtTablePort = FreedomPATPortBox.Text;

      // triPos
      serviceConfig.paymentServiceConfig.triPos.Address = triPosServiceAddress.Text;
      serviceConfig.paymentServiceConfig.triPos.ConfigFile = triPosConfigFile.Text;
      serviceConfig.paymentServiceConfig.triPos.Port = triPosServicePort.Text;
      serviceConfig.paymentServiceConfig.triPos.ContentType = triPosContentType.Text;
      serviceConfig.paymentServiceConfig.triPos.ApplicationId = triPosApplicationID.Text;
      serviceConfig.paymentServiceConfig.triPos.AllowDebit = allowDebitCheckBox.Checked;
      serviceConfig.paymentServiceConfig.triPos.AllowManual = allowManualCheckBox.Checked;
      serviceConfig.paymentServiceConfig.triPos.PartialAuth = AllowPartialCheckBox.Checked;
      serviceConfig.paymentServiceConfig.triPos.CheckDuplicate = CheckForDuplicatesCheckBox.Checked;
      serviceConfig.paymentServiceConfig.triPos.ConfirmOriginalAmount = confirmOriginalAmtCheckBox.Checked;
      serviceConfig.paymentServiceConfig.triPos.PromptForSignature = promptForSigComboBox.Text;
      serviceConfig.paymentServiceConfig.triPos.SupportGiftCard = SupportGiftCheckBox.Checked;
      // LaneId was shown with ToString() and is parsed back here; non-integer text in the box
      // throws before the remaining triPos fields are written.
      serviceConfig.paymentServiceConfig.triPos.LaneId = Int32.Parse(laneIDtextBox.Text, CultureInfo.InvariantCulture);
      // Expects a point as the decimal separator, the same format UpdateForm wrote, so "25.5"
      // gives 25.5 on any system locale.
      serviceConfig.paymentServiceConfig.triPos.SignatureThreshold = Double.Parse(sigThresholdTextBox.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.triPos.MarketCode = marketCodeComboBox.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Reporting = certificationReporting.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Services = certificationServices.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.cert.Transaction = certificationTransaction.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Reporting = productionReporting.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Services = productionServices.Text;
      serviceConfig.paymentServiceConfig.triPos.xmlXsds.production.Transaction = productionTransaction.Text;

      //payment common config
      if(GatewaySelectionComboBox.SelectedItem != null)
        serviceConfig.paymentServiceConfig.paymentCommonConfig.Gateway = GatewaySelectionComboBox.SelectedItem.ToString();
      // Port, Timeout and OPCMonitorPort must all hold integer text; the gateway above keeps its
      // old value when nothing is selected.
      serviceConfig.paymentServiceConfig.paymentCommonConfig.Port = Int32.Parse(paymentServicePort.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.paymentCommonConfig.MonitorUtility = monitorUtilitytextBox.Text;
      serviceConfig.paymentServiceConfig.paymentCommonConfig.Timeout = Int32.Parse(TimeoutTextBox.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.paymentCommonConfig.CertificateSubjectName = CertificateSubjectNameTextBox.Text;
      serviceConfig.paymentServiceConfig.paymentCommonConfig.OPCMonitorPort = Int32.Parse(OPCMonitorPortTextBox.Text, CultureInfo.InvariantCulture);

      //global payment
      serviceConfig.paymentServiceConfig.globalPaymentService.clientId = clientIDtextBox.Text;
      // The secret is first stored exactly as typed; EncryptSecret at the end of this block then
      // acts on that value.
      serviceConfig.paymentServiceConfig.globalPaymentService.clientSecret = clientSecretTextBox.Text;
      serviceConfig.paymentServiceConfig.globalPaymentService.tokenBaseUrl = norrotixStackTextBox.Text;
      serviceConfig.paymentServiceConfig.globalPaymentService.baseUrl = baseUrl.Text;
      serviceConfig.paymentServiceConfig.globalPaymentService.norrotixPassportClient = passportClient.Text;
      serviceConfig.paymentServiceConfig.globalPaymentService.enableGpsCheck = EnableCheckBox.Checked;
      // Both intervals are parsed even when their text boxes are disabled, so they must still hold
      // integer text.
      serviceConfig.paymentServiceConfig.globalPaymentService.gpsCheckInterval = Int32.Parse(GpsCheckIntervalTextBox.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.globalPaymentService.saveRequestToOPS = SaveRequestToOPSCheckBox.Checked;
      serviceConfig.paymentServiceConfig.globalPaymentService.opsLocalFileDays = Convert.ToInt32(opsLocalFileDaysCtrl.Value, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.globalPaymentService.enableOpsPolling = OPSPollingCheckBox.Checked;
      serviceConfig.paymentServiceConfig.globalPaymentService.opsPollingInterval = Int32.Parse(OPSPollingIntervalTextBox.Text, CultureInfo.InvariantCulture);
      // Has to stay after the clientSecret assignment so it works on the text just taken from the
      // box.
      serviceConfig.paymentServiceConfig.globalPaymentService.EncryptSecret();

      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.clientId = storedValueClientIdTextBox.Text;
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.clientSecret = storedValueClientSecretTextBox.Text;
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.tokenBaseUrl = storedValueNorrotixStackTextBox.Text;
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.baseUrl = storedValueBaseUrl.Text;
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.norrotixPassportClient = storedValuePassportClient.Text;
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.merchantId = storedValueMerchantIDTextBox.Text;

      // Same order rule for the stored value secret: assign from the box first, then call
      // EncryptSecret.
      serviceConfig.paymentServiceConfig.globalPaymentServiceSVC.EncryptSecret();

      //adyen
      serviceConfig.paymentServiceConfig.adyen.Environment = AdyenEnvironmentComboBox.Text;
      serviceConfig.paymentServiceConfig.adyen.TerminalID = AdyenTerminalIdTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.Url = AdyenURLTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.Merchant = AdyenMerchantTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.Currency = AdyenCurrencyTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.EncyptionKeyIdentifier = AdyenKeyIdentifierTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.EncyptionKeyPassphrase = AdyenKeyPassphraseTextBox.Text;
      // Convert.ToInt32 on a string behaves like Int32.Parse here: empty or non-numeric text
      // throws FormatException.
      serviceConfig.paymentServiceConfig.adyen.EncyptionKeyVersion = Convert.ToInt32(AdyenKeyVersionTextBox.Text, CultureInfo.InvariantCulture);
      // Called only after the passphrase from the box has been assigned, so it works on what the
      // user entered. MerchantId and PartialAuth follow it and are not part of that step.
      serviceConfig.paymentServiceConfig.adyen.EncryptPassphrase();
      serviceConfig.paymentServiceConfig.adyen.MerchantId = AdyenMerchantIdTextBox.Text;
      serviceConfig.paymentServiceConfig.adyen.PartialAuth = AdyenAllowPartialApprovalCheckBox.Checked;

      //windcave
      serviceConfig.paymentServiceConfig.windcave.APIURL = WindcaveAPIURLTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.APIUser = WindcaveAPIUserTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.APIKey = WindcaveAPIKeyTextbox.Text;
      // The only parsed Windcave field; non-integer text throws before Station and the fields
      // after it are written.
      serviceConfig.paymentServiceConfig.windcave.MaxStatusThreadSeconds = Int32.Parse(WindcaveMaxStatusThreadSecondsTextbox.Text, CultureInfo.InvariantCulture);
      serviceConfig.paymentServiceConfig.windcave.Station = WindcaveStationTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.Currency = WindcaveCurrencyTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.DeviceId = WindcaveDeviceIdTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.POSName = WindcavePOSNameTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.VendorId = WindcaveVendorIdTextbox.Text;
      serviceConfig.paymentServiceConfig.windcave.MerchantId = WindcaveMerchantIdTextbox.Text;
    }

    /// <summary>
    /// Lets the user browse for the triPos config file and puts the chosen path in
    /// triPosConfigFile; the dialog is disposed by the using block.
    /// </summary>
    private void Search_Click(object sender, EventArgs e)
    {
      using(OpenFileDialog openFileDialog = new OpenFileDialog())
      {
        // Opens in the folder of the current path, for example "C:\dir\app.config" gives "C:\dir".
        openFileDialog.InitialDirectory = Path.GetDirectoryName(triPosConfigFile.Text);
        // Two filter entries, *.config files first and all files second; the first is the default.
        openFileDialog.Filter = "config files (*.config)|*.config|All files (*.*)|*.*";
        // RestoreDirectory puts the process current directory back after the dialog closes, so
        // browsing does not change relative path lookups elsewhere.
        openFileDialog.RestoreDirectory = true;
        // Cancelling or closing the dialog leaves the existing path text unchanged.
        if(openFileDialog.ShowDialog() == DialogResult.OK)
        {
          triPosConfigFile.Text = openFileDialog.FileName;
        }
      }
    }
  }
}
