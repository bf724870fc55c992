/*
 * Carries the reply that the sale host sends back as JSON, which the listener deserializes and
 * then amends. The handlers set Result to "R" on failure, and AddPayment and GetReceipt set "A" on
 * success. A non-empty ErrorMessage makes them treat the reply as failed.
 */
using System.Collections.Generic;

namespace norrotix.OnsitePaymentService
{
    public class PaymentServiceResponse
    {
        public int MessageType { get; set; }
        public double InvoiceNumber { get; set; }
        public int AttendantNumber { get; set; }
        public double AmountOutstanding { get; set; }
        public double AmountPaid { get; set; }
        public string TableNumber { get; set; }
        /// <summary>
        /// AddPayment fills this from the request's Zone.
        /// </summary>
        public string LocationNumber { get; set; }
        public string TransactionNumber { get; set; }

        //Error reporting
        public string Result { get; set; }
        public string ResultReason { get; set; }

        //Receipt
        public string CustomerReceipt { get; set; }
        public string MerchantReceipt { get; set; }
        public string ErrorMessage { get; set; }

        //Time and Date
        public string TimeStamp { get; set; }

        //Other
        public List<PaymentServiceTable> PaymentServiceTables { get; set; }
    }
}
