/*
 * Describes one table entry in a GetTables reply, deserialized from the sale host's JSON as an
 * item of PaymentServiceTables.
 */
namespace norrotix.OnsitePaymentService
{
    public class PaymentServiceTable
    {
        public double Amount { get; set; }
        public int AttendantCode { get; set; }
        public double InvoiceNumber { get; set; }
        public double PaymentNumber { get; set; }
        public string TableDateTime { get; set; }
        public string TableNumber { get; set; }
        public string Zone { get; set; }
    }
}
