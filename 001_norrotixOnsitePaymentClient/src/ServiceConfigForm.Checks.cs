using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace norrotix.OnsitePaymentClient
{
    public partial class ServiceConfigForm : Form
    {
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

        private void save_Click(object sender, EventArgs e)
        {
            if (!saveFile)
            {
                UpdateServiceConfig();
                this.Close();
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
                sfd.RestoreDirectory = true;
                sfd.FileName = configurationFile;
                sfd.InitialDirectory = this.serviceConfig.servicePath;

                //Show save file dialog box
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(sfd.FileName))
                    {
                        Program.backupConfigFile(sfd.FileName);
                    }
                    UpdateServiceConfig();
                    //Passing FileName property to save method 
                    var json = JsonConvert.SerializeObject(serviceConfig.paymentServiceConfig, Newtonsoft.Json.Formatting.Indented).ToString();
                    json = json.Replace("threeCxPayment", "3CxPayment");
                    if (!storedValueCheck.Checked)
                    {
                        json = json.Replace("globalPaymentServiceSVC", "globalPaymentServiceSVCDisabled");
                    }

                    File.WriteAllText(sfd.FileName, json);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    if (EnableCheckBox.Checked)
                    {
                        SetGPSCheckTimer();
                    }
                    else if (gpsConnectivityCheckTimer != null)
                    {
                        gpsConnectivityCheckTimer.Enabled = false;
                    }

                    if (OPSPollingCheckBox.Checked)
                    {
                        SetOPSPollingTimer();
                    }
                    else if (opsPollingTimer != null)
                    {
                        opsPollingTimer.Enabled = false;
                    }
                }

            }
        }

        private void SetGPSCheckTimer()
        {
            Program.logger.Information("Initializing GPS connectivity check timer");
            if (gpsConnectivityCheckTimer != null)
            {
                gpsConnectivityCheckTimer.Enabled = false;
            }
            gpsConnectivityCheckTimer = new System.Timers.Timer();
            gpsConnectivityCheckTimer.Elapsed += GpsConnectivityCheckTimer_Elapsed;
            gpsConnectivityCheckTimer.AutoReset = false;
            gpsConnectivityCheckTimer.Enabled = true;
        }

        private void SetOPSPollingTimer()
        {
            Program.logger.Information("Initializing OPS polling timer");
            if (opsPollingTimer != null)
            {
                opsPollingTimer.Enabled = false;
            }
            opsPollingTimer = new System.Timers.Timer();
            opsPollingTimer.Elapsed += OPSPollingTimer_Elapsed;
            opsPollingTimer.AutoReset = true;
            double opsInterval;
            if (!TryParseInterval(OPSPollingIntervalTextBox.Text, out opsInterval))
            {
                Program.logger.Error("Invalid OPS polling interval - " + OPSPollingIntervalTextBox.Text);
                return;
            }
            opsPollingTimer.Interval = opsInterval;
            opsPollingTimer.Enabled = true;
        }

        private void searchButton1_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = Directory.GetCurrentDirectory();
                ofd.Filter = "exe files (*.exe)|*.exe|All files (*.*)|*.*";
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    monitorUtilitytextBox.Text = ofd.FileName;
                }
            }
        }

        private async void requestAccessToken_Click(object sender, EventArgs e)
        {
            var testConfig = new ServiceConfig(Program.SERVICENAME, "appsettings.json").paymentServiceConfig.paymentCommonConfig;
            var port = testConfig.Port;
            JObject eventParameters = JObject.Parse($@"{{'serverAddress': '{"localhost"}',
                                'serverPort': '{port}' }}");
            PaymentClientApi paymentApi = new PaymentClientApi();

            var httpResult = await paymentApi.GlueGlobalPaymentTokenRequest(eventParameters);

            var vr = JObject.Parse(httpResult);

            string errorString = (string)vr["errorString"];
            JObject returnValue = string.IsNullOrWhiteSpace(vr["ReturnValue"].ToString()) ? null : (JObject)vr["ReturnValue"];

            bool hasFailed = false;
            string errorMessage = "";

            if (returnValue != null)
            {
                hasFailed = (bool)returnValue["HasFailed"];
                errorMessage = (string)returnValue["errorMessage"];
            }

            if (string.IsNullOrWhiteSpace(errorString) && string.IsNullOrWhiteSpace(errorMessage) && !hasFailed)
            {
                GPSFailedResponse.Visible = false;
                GPSSuccessResponse.Visible = true;

            }
            else
            {
                GPSSuccessResponse.Visible = false;
                GPSFailedResponse.Visible = true;
            }
        }

        protected void OnContentChangedGPSInput(object sender, EventArgs e)
        {
            requestAccessToken.Enabled = false;
        }

        private void freedomPayFileLocationLabel_Click(object sender, EventArgs e)
        {

        }

        private void FreedomPayFileButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = Directory.GetCurrentDirectory();
                ofd.Filter = "exe files (*.exe)|*.exe|All files (*.*)|*.*";
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    FreedomPayFileLocationTextBox.Text = ofd.FileName;
                }
            }
        }
        private void freedomPayTab_Click(object sender, EventArgs e)
        {

        }
        private void FreedomPayPATBox_Enter(object sender, EventArgs e)
        {
        }

        private void payAtTablePortListenerTexBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void storedValueCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (storedValueCheck.Checked)
            {
                storedValueTab.Enabled = true;
                selectedTabControl = this.tabControl1.SelectedTab;
                
            }
            else
            {
                this.storedValueTab.Enabled = false;
                this.tabControl1.SelectedTab = selectedTabControl;
            }
        }

        private void EnableGpsCheck_checkedChanged(object sender, EventArgs e)
        {
            if (EnableCheckBox.Checked)
            {
                GpsCheckIntervalLabel.Enabled = true;
                GpsCheckIntervalTextBox.Enabled = true;
                GpsStatusLabel.Enabled = true;
                GpsStatusLabel.Visible = true;
            }
            else
            {
                SetGPSConnectivityMessage(string.Empty, System.Drawing.Color.Black);
                GpsCheckIntervalLabel.Enabled = false;
                GpsCheckIntervalTextBox.Enabled = false;
                GpsStatusLabel.Enabled = false;
                GpsStatusLabel.Visible = false;
            }
        }

        public async void GpsConnectivityCheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Program.logger.Information("GPS connectivity check timer set to - " + GpsCheckIntervalTextBox.Text);
            Program.logger.Information("Checking GPS connectivity");
            try
            {
                JObject eventParameters;
                PaymentClientApi paymentApi;
                SetupPaymentAPI(out eventParameters, out paymentApi);
                var serviceResult = await paymentApi.GlueGPSConnectivityCheckRequest(eventParameters);
                string errorString;
                JObject returnValue;
                GetErrorStringAndReturnValue(serviceResult, out errorString, out returnValue);

                bool hasFailed = false;
                string errorMessage = "";

                if (returnValue != null)
                {
                    hasFailed = (bool)returnValue["HasFailed"];
                    errorMessage = (string)returnValue["errorMessage"];
                }

                // check if GPS check is still enabled as query is asynchronous
                if (EnableCheckBox.Checked)
                {
                    if (string.IsNullOrWhiteSpace(errorString) && string.IsNullOrWhiteSpace(errorMessage) && !hasFailed)
                    {
                        SetGPSConnectivityMessage("Success", System.Drawing.Color.DarkGreen);

                        Program.logger.Information("Processing Store to GPS failed request files.");
                        await paymentApi.GlueStoreToGPSRequest(eventParameters);
                        Program.logger.Information("Processing Store to GPS failed request files completed.");

                        Program.logger.Information("Processing offline GPS refund request files.");
                        await paymentApi.GlueOfflineGlobalRefundRequest(eventParameters);
                        Program.logger.Information("Processing offline GPS refund request files completed.");

                    }
                    else
                    {
                        SetGPSConnectivityMessage("Failed", System.Drawing.Color.DarkRed);
                    }


                }
                Program.logger.Information("Completed checking GPS connectivity");
                return;
            }
            catch (Exception ex)
            {
                Program.logger.Error("Checking GPS connectivity event failed - " + ex.Message);

            }
            finally
            {
                double gpsInterval;
                if (TryParseInterval(GpsCheckIntervalTextBox.Text, out gpsInterval))
                {
                    gpsConnectivityCheckTimer.Interval = gpsInterval;
                    gpsConnectivityCheckTimer.Enabled = true;
                }
                else
                {
                    Program.logger.Error("Invalid GPS connectivity check interval - " + GpsCheckIntervalTextBox.Text);
                }
            }

        }

        private static void SetupPaymentAPI(out JObject eventParameters, out PaymentClientApi paymentApi)
        {
            var testConfig = new ServiceConfig(Program.SERVICENAME, "appsettings.json").paymentServiceConfig.paymentCommonConfig;
            var port = testConfig.Port;
            var parmJson = $@"{{'serverAddress': '{"localhost"}','serverPort': '{port}' }}";
            eventParameters = JObject.Parse(parmJson);
            paymentApi = new PaymentClientApi();
        }

        public async void OPSPollingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Program.logger.Information("OPS Polling timer set to - " + OPSPollingIntervalTextBox.Text);
            Program.logger.Information("Polling OPS");
            try
            {
                JObject eventParameters;
                PaymentClientApi paymentApi;
                SetupPaymentAPI(out eventParameters, out paymentApi);
                var serviceResult = await paymentApi.GlueOPSProvisionalApprovalPollingRequest(eventParameters);
                string errorString;
                JObject returnValue;
                GetErrorStringAndReturnValue(serviceResult, out errorString, out returnValue);

                bool hasFailed = false;
                string errorMessage = "";
                int successfulCount = 0, failedCount = 0;

                if (returnValue != null)
                {
                    successfulCount = (int)returnValue["Success"];
                    failedCount = (int)returnValue["Failed"];
                    errorMessage = (string)returnValue["ErrorMessage"];
                    hasFailed = (bool)returnValue["HasFailed"];
                }

                if (string.IsNullOrWhiteSpace(errorString) && !hasFailed)
                {
                    Program.logger.Information($"OPS Polling completed successfully. {successfulCount} transaction(s) updated. {failedCount} transaction(s) failed.");
                }
                else
                {
                    Program.logger.Information("OPS Polling completed with error " + errorMessage);

                }

                return;
            }
            catch (Exception ex)
            {
                Program.logger.Error("COPS Polling event failed - " + ex.Message);

            }
        }

        /// <summary>
        /// Reads a timer interval in milliseconds as double.Parse would; a timer takes only a positive one.
        /// </summary>
        private static bool TryParseInterval(string text, out double interval) =>
            double.TryParse(text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out interval) && interval > 0;

        private static void GetErrorStringAndReturnValue(string serviceResult, out string errorString, out JObject returnValue)
        {
            JObject vr = JObject.Parse(serviceResult);

            errorString = (string)vr["errorString"];
            returnValue = string.IsNullOrWhiteSpace(vr["ReturnValue"].ToString()) ? null : (JObject)vr["ReturnValue"];
        }

        private void OPSPollingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (OPSPollingCheckBox.Checked)
            {
                OPSPollingIntervalLabel.Enabled = true;
                OPSPollingIntervalTextBox.Enabled = true;
            }
            else
            {
                OPSPollingIntervalLabel.Enabled = false;
                OPSPollingIntervalTextBox.Enabled = false;
            }
        }
    }
}
