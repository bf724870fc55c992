/*
 * Run parses an incoming JSON message, reads its "func" value and, through reflection, calls the
 * public PaymentClientApi method named "Glue" plus that value, passing the parsed object as the
 * one argument. Around that call it shows, hides and updates Program.displayWindow according to
 * the function name, the gateway and the message text. Methods returning Task<string> are awaited
 * after the display gets cancel parameters, and other methods are called directly. An unknown name
 * returns a JSON status record built by MakeStatus instead of throwing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace norrotix.OnsitePaymentClient {
	public class MessageDispatcher {
		public PaymentClientApi m_paymentClientApi = new PaymentClientApi();

		public MessageDispatcher() {
			Program.logger.Information("Creating MessageDispatcher");
		}

		public async Task<string> Run(string sMessageToProcess) {
			Program.logger.Information("Received Message to Process:" + sMessageToProcess);

			JObject jObjectTillSettingsJSONObject = JObject.Parse(sMessageToProcess);

			// The message needs a "func" value; if it is null, the Equals call below fails.
			var function = (string)jObjectTillSettingsJSONObject["func"];
			// all except these add ups more lines. Do not want to show for the cashmatic/reg.
			if (!function.Equals("RegisterSales", StringComparison.OrdinalIgnoreCase) && function != "PATOpenCheckRequest" &&
				function != "PATGetEscrowedPaymentsRequest") {
				Program.displayWindow.SetVisible(true);
			}

			if (!function.Equals("DisplayStatus", StringComparison.OrdinalIgnoreCase)) {
				Program.displayWindow.UpdateDisplayWindow("", "Received Message to Process: " + sMessageToProcess, (double)0,
					"",
					"Please Wait", "", "", true);
			}

			// For example "func":"DisplayStatus" looks up GlueDisplayStatus, and this lookup is
			// case-sensitive, unlike the RegisterSales and DisplayStatus checks above.
			var fn = m_paymentClientApi.GetType().GetMethod("Glue" + function);

			if (null == fn) {
				Program.logger.Error("Unknown function in norrotix PaymentClient : " + function);
				Program.displayWindow.UpdateDisplayWindow(function,
					"Unknown function in PaymentClient : " + function, 0, "", "Error", "", "", true
				);
				// The error goes back as a normal reply string, so the caller still gets a
				// response.
				return MakeStatus("Unknown function in PaymentClient : " + function);
			}

			// Each Glue method must take exactly this one JObject argument.
			object[] parameters = { jObjectTillSettingsJSONObject };
			var sRetVal = "";

			// Functions that return Task<string> are awaited; the others are called synchronously
			// and must return string.
			if (fn.ReturnType == typeof(Task<string>))
			{
				//these functions need the values from the settings file to send the status
				var sPinpadId = (string)jObjectTillSettingsJSONObject["pinPadId"];
				var sServerAddress = (string)jObjectTillSettingsJSONObject["serverAddress"];
				var sServerPort = (string)jObjectTillSettingsJSONObject["serverPort"];
				var sOperatorName = JsonExtensions.GetJsonString(jObjectTillSettingsJSONObject, "operatorName");
				var sReferenceNumber = JsonExtensions.GetJsonString(jObjectTillSettingsJSONObject, "referenceNumber");
				var sTicketNumber = JsonExtensions.GetJsonString(jObjectTillSettingsJSONObject, "ticketNumber");

				if (function == "PATOpenCheckRequest" || function == "PATGetEscrowedPaymentsRequest") {
					Program.displayWindow.SetVisible(false);
				}
				else {
					Program.displayWindow.SetVisible(true);
				}

				// These values are set before the call starts so that they are in place while it
				// runs.
				Program.displayWindow.SetCancelParameters(sPinpadId, sServerAddress, sServerPort, sOperatorName,
					sReferenceNumber, sTicketNumber);
				Task<string> task = (Task<string>)fn.Invoke(m_paymentClientApi, parameters);

				// Wait for the task to complete
				await task;
				// The task has already finished here, so Result does not block.
				sRetVal = task.Result;
			}
			else {
				Program.displayWindow.SetVisible(true);

				sRetVal = (string)fn.Invoke(m_paymentClientApi, parameters);

				if (!string.IsNullOrEmpty(Program.displayWindow.gateway) &&
					Program.displayWindow.gateway.Equals("Adyen", StringComparison.CurrentCultureIgnoreCase)) {
					if (sMessageToProcess.Contains("PRINT_RECEIPT") || sMessageToProcess.Contains("TENDER_FINAL") || sMessageToProcess.Contains("CARD_REMOVED")) {
						Program.displayWindow.SetVisible(false);
					}
				}

				// Synchronous functions may pass an isFinalResponse boolean; when it is absent it
				// counts as false.
				var bFinalResponse = (bool?)jObjectTillSettingsJSONObject["isFinalResponse"] ?? false;

				if (bFinalResponse) {
					Program.displayWindow.SetVisible(false);
				}
			}

			if ("DisplayStatus" != function) {
				// For every function except DisplayStatus, this last step overrides any hide or
				// show made above with Program.keepDisplayUp.
				Program.displayWindow.SetVisible(Program.keepDisplayUp);
			}

			return sRetVal;
		}

		private String MakeStatus(String sStatusMsg) {
			Program.logger.Information("MakeStatus " + sStatusMsg);
			// The text is stored under the key "CallStatus" and serialized as indented JSON.
			CSiriusRecord csrStatus = new CSiriusRecord();
			csrStatus["CallStatus"] = sStatusMsg;

			return JsonConvert.SerializeObject(csrStatus, Formatting.Indented);
		}
	}
}
