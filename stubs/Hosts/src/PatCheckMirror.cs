// Stands in for FreedomPay's Pay-at-Table CheckMirrorService (SOAP 1.1 at
// http://<FreedomPay:PayAtTableURL>:<PayAtTablePort>/checkmirror/pos) and the table device behind
// it, as the older service's (003) FreedomPayBase calls it (contract: 003 src/FreedomPayPAT). It keeps
// the open checks and their payments and answers from them, errorCode 0 or 1 (unknown check/payment):
// - OpenCheck shows the check at the table, where the guest pays its amountDue by card at once.
// - GetEscrowedPayments lists the payments not yet acknowledged (all with includeAcked);
//   AcknowledgeEscrowedPayments acknowledges them by key; AddPayment records a POS payment.
// - CloseCheck answers errorCode 2, and keeps the check, while a payment is unacknowledged.
namespace Hosts
{
    public static class PatCheckMirror
    {
        private class Payment { public string Key, RequestId, Type; public decimal Amount; public bool Acked; }

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ns = "http://freeway.freedompay.com/checkmirror/";
        private static readonly Dictionary<string, List<Payment>> checks = new();
        private static int next = 100;

        public static WebApplication Start(int port) => Program.Web(port, app => app.MapPost("/checkmirror/pos", async (HttpRequest http) =>
        {
            XElement request = XElement.Parse(await new StreamReader(http.Body).ReadToEndAsync()).Element(Soap + "Body").Elements().First();
            string Value(string name) => request.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            string operation = request.Name.LocalName.Replace("Request", "");
            var reply = new XElement(Ns + (operation + "Response"), new XElement(Ns + "errorCode", 0));
            lock (checks)
            {
                List<Payment> payments = checks.GetValueOrDefault(Value("posId") ?? "");
                if (operation == "OpenCheck")
                {
                    checks[Value("posId")] = [new Payment { Key = "PK" + ++next, RequestId = "RQ" + next, Type = "Sale", Amount = decimal.Parse(Value("amountDue"), CultureInfo.InvariantCulture) }];
                }
                else if (payments == null || (operation == "AcknowledgeEscrowedPayments" && request.Descendants(Ns + "string").Any(key => !payments.Any(p => p.Key == key.Value))))
                {
                    reply.Element(Ns + "errorCode").Value = "1";
                    reply.Add(new XElement(Ns + "errorMessage", "Unknown check or payment"), operation == "GetEscrowedPayments" ? new XElement(Ns + "payments") : null);
                }
                else if (operation == "CloseCheck" && payments.Any(p => !p.Acked))
                {
                    reply.Element(Ns + "errorCode").Value = "2";
                }
                else if (operation == "CloseCheck")
                {
                    checks.Remove(Value("posId"));
                }
                else if (operation == "AddPayment")
                {
                    payments.Add(new Payment { Key = Value("paymentIdKey"), RequestId = Value("requestId"), Type = Value("paymentType"), Amount = decimal.Parse(Value("paymentAmount"), CultureInfo.InvariantCulture), Acked = true });
                }
                else if (operation == "AcknowledgeEscrowedPayments")
                {
                    payments.ForEach(p => p.Acked |= request.Descendants(Ns + "string").Any(key => key.Value == p.Key));
                }
                else if (operation == "GetEscrowedPayments")
                {
                    reply.Add(new XElement(Ns + "payments", payments.Where(p => !p.Acked || Value("includeAcked") == "true").Select(p => new XElement(Ns + "EscrowedPayment",
                        new XElement(Ns + "paymentIdKey", p.Key), new XElement(Ns + "posId", Value("posId")), new XElement(Ns + "cardType", "VISA"), new XElement(Ns + "cardMasked", "411111******1111"),
                        new XElement(Ns + "requestId", p.RequestId), new XElement(Ns + "captureChipData", ""), new XElement(Ns + "amountPaid", p.Amount), new XElement(Ns + "tipAmount", 0), new XElement(Ns + "paymentType", p.Type),
                        new XElement(Ns + "paymentReply", new XElement(Ns + "ReplyMessage",
                            new XElement(Ns + "ccAuthReply", new XElement(Ns + "authorizationCode", "AC" + p.Key[2..]), new XElement(Ns + "processorResponseCode", "A"), new XElement(Ns + "processorResponseMessage", "APPROVED"), new XElement(Ns + "partialAmount", "N")),
                            new XElement(Ns + "networkData", new XElement(Ns + "network", "VISA"))))))));
                }
            }
            return Results.Text(new XElement(Soap + "Envelope", new XElement(Soap + "Body", reply)).ToString(), "text/xml; charset=utf-8");
        }));
    }
}
