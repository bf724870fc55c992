/*
 * Receives payment-service requests through a listener on a configured IP and port. It forwards
 * each request to a sale host over a socket and turns the host's JSON reply into a
 * PaymentServiceResponse. Listen reads the listener address from configuration, requires an IP,
 * and passes Process as the callback to AsynchronousThreeCXListener. Process dispatches on the
 * message type. Each handler serializes the request, sends it to the same IP on port 6000, and
 * sets Result "R" when anything fails. AddPayment first records the payment with the global
 * payment service and only then forwards it.
 */
using norrotix.OnsitePaymentCommon;
using norrotix.OnsitePaymentService.Services;
using Microsoft.Extensions.Configuration;
using System;
using System.Globalization;
using System.Text.Json;
using System.Threading;
using Serilog;
using OPS;

namespace norrotix.OnsitePaymentService
{
    public class PaymentServiceListener
    {
        private readonly IGlobalPaymentService _globalPaymentService;

        /// <summary>
        /// Listener port, replaced by 3CxPayment:PayAtTablePortListener when that key is
        /// configured.
        /// </summary>
        private int PinPadPortListener = 1800;
        /// <summary>
        /// Sale host port. Nothing in this class changes it, so every forward goes to port 6000.
        /// </summary>
        private int SaleHostPortListener = 6000;
        /// <summary>
        /// IP used both for the listener and for the sale host connections. Listen fills it from
        /// configuration.
        /// </summary>
        private string IpPayAtTable = String.Empty;

        public PaymentServiceListener(IGlobalPaymentService globalPaymentService)
        {
            _globalPaymentService = globalPaymentService;
        }

        public void Listen(CancellationToken cancellationToken)
        {
            var psDelegate = new PaymentServiceDelegate(Process);

            // The defaults are reset on each call, so a value from an earlier call doesn't carry
            // over when the key is missing.
            PinPadPortListener = 1800;
            IpPayAtTable = string.Empty;

            IConfigurationSection payatrestaurantListener = Program.Configuration.GetSection("3CxPayment:PayAtTablePortListener");
            if (payatrestaurantListener.Value != null)
            {
                // A value that is present but not numeric makes int.Parse throw FormatException,
                // which leaves Listen before any listener starts.
                PinPadPortListener = int.Parse(payatrestaurantListener.Value, CultureInfo.InvariantCulture);
            }

            payatrestaurantListener = Program.Configuration.GetSection("3CxPayment:PayAtTableIPListener");
            if (payatrestaurantListener.Value != null)
            {
                IpPayAtTable = payatrestaurantListener.Value;
            }

            if (IpPayAtTable != String.Empty)
            {
                AsynchronousThreeCXListener asynchronousThreeCXListener = new AsynchronousThreeCXListener(psDelegate, IpPayAtTable, PinPadPortListener);
                asynchronousThreeCXListener.StartListening(cancellationToken);
            }
            else
            {
                // With no IP configured, no listener is started and the call fails.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// MessageType is cast to PaymentServiceMessageType. Any value other than GetTables,
        /// AddPayment or GetReceipt throws ArgumentOutOfRangeException instead of producing a
        /// response.
        /// </summary>
        public PaymentServiceResponse Process(PaymentServiceRequest psRequest)
        {
            //build the Response object to send back 
            PaymentServiceResponse psResponse;

            switch ((PaymentServiceMessageType)psRequest.MessageType)
            {
                case PaymentServiceMessageType.GetTables: psResponse = ProcessGetTables(psRequest); break;
                case PaymentServiceMessageType.AddPayment: psResponse = ProcessAddPayment(psRequest); break;
                case PaymentServiceMessageType.GetReceipt: psResponse = ProcessGetReceipt(psRequest); break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return psResponse;
        }

        /// <summary>
        /// Sends the request as JSON and returns the host's reply with MessageType copied from the
        /// request. A non-empty ErrorMessage is handled like a send failure, and both give Result
        /// "R" with reason "00". If the failure came from ErrorMessage, the host's other fields are
        /// kept; if sending or parsing failed, the response is otherwise empty. On success, Result
        /// keeps whatever the host sent.
        /// </summary>
        private PaymentServiceResponse ProcessGetTables(PaymentServiceRequest request)
        {
            AsynchronousClient socketClient = new AsynchronousClient();
            socketClient.ipString = IpPayAtTable;
            socketClient.port = SaleHostPortListener;

            PaymentServiceResponse response = new PaymentServiceResponse();
            try
            {
                string srcToBeSent = JsonSerializer.Serialize(request);

                Program.logger.Information("Process GetTables json request: " + srcToBeSent);

                socketClient.StartClient(srcToBeSent, "", true, false);
                string responseString = socketClient.ReturnResponse();

                response = JsonSerializer.Deserialize<PaymentServiceResponse>(responseString);
                response.MessageType = request.MessageType;

                if (!string.IsNullOrEmpty(response.ErrorMessage))
                    throw new Exception(response.ErrorMessage);

                response.ResultReason = "00";
            }
            catch (Exception ex)
            {
                Program.logger.Information(ex.ToString());
                response.Result = "R";
                response.ResultReason = "00";
            }

            return response;
        }

        /// <summary>
        /// Runs two steps in order. First it stores the payment with the global payment service and
        /// copies the returned PaymentReference onto the request. Then it forwards the updated
        /// request to the sale host. A failure in the first step is only logged, so the sale host
        /// still gets the request with PaymentReferenceNumber unchanged.
        /// </summary>
        private PaymentServiceResponse ProcessAddPayment(PaymentServiceRequest request)
        {
            PaymentServiceResponse response = new PaymentServiceResponse();

            #region SubmitToOPS
            try
            {
                var transactionRequest = this.CreateGPStoreTransReques(request);
                var storeTrans = _globalPaymentService.MakeGlobalPaymentStoreExternalTransaction(transactionRequest);
                request.PaymentReferenceNumber = storeTrans.PaymentReference;
            }
            catch (Exception ex)
            {
                Program.logger.Information(ex.ToString());
            }
            #endregion

            #region Submit to sale host
            AsynchronousClient socketClient = new AsynchronousClient();
            socketClient.ipString = IpPayAtTable;
            socketClient.port = SaleHostPortListener;

            try
            {
                string srcToBeSent = JsonSerializer.Serialize(request);
                socketClient.StartClient(srcToBeSent, "", true, false);
                string responseString = socketClient.ReturnResponse();

                response = JsonSerializer.Deserialize<PaymentServiceResponse>(responseString);
                response.MessageType = request.MessageType;
                response.TransactionNumber = request.TransactionNumber;
                // The request's Zone is returned as LocationNumber.
                response.LocationNumber = request.Zone;

                if (!string.IsNullOrEmpty(response.ErrorMessage))
                    throw new Exception(response.ErrorMessage);

                // ResultReason is not set on success, so it keeps whatever the host sent.
                response.Result = "A";
            }
            catch (Exception ex)
            {
                Program.logger.Information(ex.ToString());
                response.Result = "R";
                response.ResultReason = "00";
            }
            #endregion

            return response;
        }

        /// <summary>
        /// Works like ProcessGetTables but copies TransactionNumber onto the reply. Unlike the
        /// other handlers, it sets both Result "A" and ResultReason "00" on success.
        /// </summary>
        private PaymentServiceResponse ProcessGetReceipt(PaymentServiceRequest request)
        {
            AsynchronousClient socketClient = new AsynchronousClient();
            socketClient.ipString = IpPayAtTable;
            socketClient.port = SaleHostPortListener;

            PaymentServiceResponse response = new PaymentServiceResponse();
            try
            {
                string srcToBeSent = JsonSerializer.Serialize(request);

                Program.logger.Information("Process GetReceipt json request: " + srcToBeSent);

                socketClient.StartClient(srcToBeSent, "", true, false);
                string responseString = socketClient.ReturnResponse();
                //remove esc
                responseString = responseString.Replace((char)27, ' ');
                response = JsonSerializer.Deserialize<PaymentServiceResponse>(responseString);
                response.MessageType = request.MessageType;
                response.TransactionNumber = request.TransactionNumber;

                if (!string.IsNullOrEmpty(response.ErrorMessage))
                    throw new Exception(response.ErrorMessage);

                response.Result = "A";
                response.ResultReason = "00";
            }
            catch (Exception ex)
            {
                Program.logger.Information(ex.ToString());
                response.Result = "R";
                response.ResultReason = "00";
            }

            return response;
        }

        /// <summary>
        /// Maps the request onto a store-transaction record. The total is used as both the
        /// authorised and the captured amount. The transaction number fills every reference field,
        /// and the attendant number serves as both customer id and terminal id. Status, payment
        /// method and e-wallet type are fixed values.
        /// </summary>
        private GlobalPaymentStoreTransRequest CreateGPStoreTransReques(PaymentServiceRequest request)
        {
            GlobalPaymentStoreTransRequest gpreq = new GlobalPaymentStoreTransRequest();
            gpreq.ApprovalCode = request.BankAuthCode;
            gpreq.AuthAmount = request.AmountTotal;
            gpreq.CaptureAmount = request.AmountTotal;

            if (request.CardExpiryDate != null)
            {
                // CardExpiryDate is read as YYMM and rewritten as MMYY, so "2612" becomes "1226".
                // A value shorter than four characters throws, and ProcessAddPayment catches and
                // logs that exception.
                string mm = request.CardExpiryDate.Substring(2, 2);
                string yy = request.CardExpiryDate.Substring(0, 2);
                gpreq.CardExpireDate = mm + yy;
            }
            // The card type is the first three characters of CardName. A null name, or one shorter
            // than three characters, throws here.
            gpreq.CardType = request.CardName.Substring(0, 3);
            gpreq.ClientTxnReference = request.TransactionNumber;
            gpreq.CustomerId = request.AttendantNumber.ToString();
            gpreq.DccUsed = false;
            gpreq.DevicePaymentResult = "ACCEPT";
            gpreq.GatewayTxnReference = request.TransactionNumber;
            gpreq.MaskedPan = request.CardNumber;
            gpreq.Token = request.Token;
            gpreq.TerminalId = request.AttendantNumber.ToString();
            gpreq.Recurring = false;
            gpreq.ReceiptTxnReference = request.TransactionNumber;
            gpreq.PaymentStatus = "SETTLED";
            // Uses local time and carries no UTC offset.
            gpreq.PaymentTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            gpreq.OrderId = request.TransactionNumber;
            gpreq.PaymentMethod = "CCD";
            gpreq.DeviceTxnType = request.TransactionNumber;
            gpreq.EwalletType = "NONE";

            return gpreq;
        }
    }
}
