/*
 * Holds one request as exchanged in JSON with the listener and the sale host. System.Text.Json
 * serializes it using these property names as written. MessageType selects the handler in
 * PaymentServiceListener.Process.
 */
namespace norrotix.OnsitePaymentService
{
    public class PaymentServiceRequest
    {
        //General
        public int MessageType { get; set; }
        public string BankAuthCode { get; set; }
        public int AttendantNumber { get; set; }
        public int TableNumber { get; set; }
        public int InvoiceNumber { get; set; }

        //Credit Card
        public string CardExpiryDate { get; set; }
        public string CardName { get; set; }
        public string CardNumber { get; set; }
        public string Token { get; set; }

        //Misc
        public string Zone { get; set; }

        //Payment
        public double AmountTotal { get; set; }
        public double AmountTip { get; set; }
        public double TimeStamp { get; set; }
        public string TransactionNumber { get; set; }
        public string PaymentNumber { get; set; }
        /// <summary>
        /// Set from the global payment service's reference before an AddPayment request is
        /// forwarded.
        /// </summary>
        public string PaymentReferenceNumber { get; set; }


        //Receipt
        public string Text { get; set; }
    }
}
