// Stands in for Windcave's HIT web API (Scr XML posted over HTTPS; here plain HTTP on loopback) as
// the older service (003) uses it: Purchase starts a transaction, Status completes and approves it
// for its amount, UI takes a button and Receipt prints a known transaction; an unknown TxnRef is
// answered with ReCo PJ (TxnRef not matched).
namespace Hosts
{
    public static class WindcaveHost
    {
        private static readonly Dictionary<string, XElement> purchases = new();

        public static WebApplication Start(int port) => Program.Web(port, app => app.MapPost("/", async (HttpRequest http) =>
        {
            XElement scr = XElement.Parse(await new StreamReader(http.Body).ReadToEndAsync());
            string type = (string)scr.Element("TxnType"), txnRef = (string)scr.Element("TxnRef") ?? "";
            var reply = new XElement("Scr", new XElement("TxnType", type), new XElement("TxnRef", txnRef));
            lock (purchases)
            {
                XElement purchase = purchases.GetValueOrDefault(txnRef);
                string amount = (string)purchase?.Element("Amount");
                if (type == "Purchase")
                {
                    purchases[txnRef] = scr;
                    reply.Add(new XElement("Complete", 0), new XElement("DL1", "PRESENT/INSERT"), new XElement("DL2", "CARD"));
                }
                else if (type == "Status" && purchase != null)
                {
                    reply.Add(new XElement("Complete", 1), new XElement("Result", new XElement("AC", "W" + txnRef), new XElement("AP", 1), new XElement("CN", "411111......1111"),
                        new XElement("CT", "VISA"), new XElement("CH", "CARDHOLDER"), new XElement("CED", "1228"), new XElement("DT", DateTime.Now.ToString("yyyyMMddHHmmss")),
                        new XElement("TR", "TR" + txnRef), new XElement("DBID", "DB" + txnRef), new XElement("AmtA", Math.Round(double.Parse(amount, CultureInfo.InvariantCulture) * 100))),
                        new XElement("Rcpt", $"PURCHASE {amount} APPROVED"));
                }
                else if (type == "UI" && purchase != null)
                {
                    reply.Add(new XElement("Success", 1));
                }
                else if (type == "Receipt" && purchase != null)
                {
                    reply.Add(new XElement("RcptW", 30), new XElement("Rcpt", $"{((string)scr.Element("ReceiptType") == "3" ? "MERCHANT" : "CUSTOMER")} COPY\nPURCHASE {amount}\nAPPROVED"
                        + ((string)scr.Element("DuplicateFlag") == "1" ? "\nDUPLICATE RECEIPT" : "")));
                }
                else
                {
                    reply.Add(new XElement("Complete", 1), new XElement("ReCo", "PJ"));
                }
            }
            return Results.Text(reply.ToString(), "application/xml");
        }));
    }
}
