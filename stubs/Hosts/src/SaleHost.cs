// Stands in for the Pay@Table sale host (the till) the older service (003) calls on TCP: one JSON
// PaymentServiceRequest ended by 0x04 per connection, answered with one JSON PaymentServiceResponse.
// Each table opens owing 42.50; payments are kept by transaction number for their receipts.
namespace Hosts
{
    public static class SaleHost
    {
        private static readonly Dictionary<int, double> owing = new();
        private static readonly Dictionary<string, JsonNode> payments = new();

        public static void Start(int port) => Program.Listen(port, stream =>
        {
            JsonNode request = JsonNode.Parse(Program.ReadUntil(stream, "\u0004").TrimEnd('\u0004'));
            int table = (int)request["TableNumber"];
            string transaction = (string)request["TransactionNumber"];
            var reply = new JsonObject { ["MessageType"] = (int)request["MessageType"], ["TableNumber"] = table.ToString() };
            lock (owing)
            {
                double due = owing.GetValueOrDefault(table, 42.50);
                switch ((int)request["MessageType"])
                {
                    case 0: // GetTables
                        reply["PaymentServiceTables"] = new JsonArray(new JsonObject { ["Amount"] = due, ["InvoiceNumber"] = (int)request["InvoiceNumber"], ["PaymentNumber"] = payments.Count + 1, ["TableNumber"] = table.ToString() });
                        break;
                    case 1: // AddPayment
                        owing[table] = due - (double)request["AmountTotal"];
                        payments[transaction] = request;
                        reply["AmountPaid"] = (double)request["AmountTotal"];
                        reply["AmountOutstanding"] = owing[table];
                        break;
                    default: // GetReceipt
                        JsonNode payment = payments.GetValueOrDefault(transaction ?? "");
                        reply[payment == null ? "ErrorMessage" : "CustomerReceipt"] = payment == null ? "No payment " + transaction
                            : $"TABLE {payment["TableNumber"]}\nPAID {payment["AmountTotal"]}\nCARD {payment["CardNumber"]}\nREF {payment["PaymentReferenceNumber"]}";
                        break;
                }
            }
            stream.Write(Encoding.UTF8.GetBytes(reply.ToJsonString()));
        });
    }
}
