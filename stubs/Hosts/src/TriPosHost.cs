// Stands in for triPOS, the lane service the older service (003) posts TP-HMAC-SHA1 signed JSON to
// (http://<TriPos:Address>:<TriPos:Port>/api/v1/...), and for the Express XML service behind it
// (TriPos:XmlXsds Transaction and Reporting URLs; here both http://127.0.0.1:<port>/express), as
// 003's TriPosBase uses them. The developer key and secret and the Express account come from the
// triPOS.config that 003 reads. It keeps the transactions and tokens it approved and answers from them:
// - A request whose tp-authorization does not verify gets 401 and an error.
// - The card read is 4111 1111 1111 1111; an amount over 1000.00 is declined.
// - Void, reversal, completion and incremental need an approved transaction it gave (void and
//   reversal once); a token must be one it gave; else an error (Express: code 103). A completion
//   is for the amount it asks for; an incremental adds its amount to the authorization.
// - A lane sale with action=store is kept as a stored transaction (approved offline);
//   action=forward sends the stored requestIdToForward; DELETE storedtransactions/{id} drops one.
namespace Hosts
{
    public static class TriPosHost
    {
        private class Txn { public string Id, Kind, Reference, Token; public double Amount; public bool Voided, Stored; }

        private const double Limit = 1000;
        private static readonly Dictionary<string, Txn> done = new();
        private static readonly HashSet<string> tokens = new();
        private static int next = 1000;

        public static WebApplication Start(int port, string configFile) => Program.Web(port, app =>
        {
            Dictionary<string, string> config = XDocument.Load(configFile).Descendants().GroupBy(e => e.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);
            app.Map("/api/v1/{**path}", async (HttpRequest http, string path) =>
            {
                string body = await new StreamReader(http.Body).ReadToEndAsync();
                Dictionary<string, string> auth = http.Headers["tp-authorization"].ToString().Split(", ").Select(part => part.Split('=', 2)).Where(part => part.Length == 2).ToDictionary(part => part[0], part => part[1]);
                var signed = new HttpRequestMessage().Headers;
                foreach (string name in auth.GetValueOrDefault("SignedHeaders", "").Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    signed.TryAddWithoutValidation(name, http.Headers[name].ToString());
                }
                if (auth.GetValueOrDefault("Algorithm") != "TP-HMAC-SHA1" || auth.GetValueOrDefault("Credential") != config["developerKey"] || auth.GetValueOrDefault("Signature")
                    != norrotix.OnsitePaymentService.AuthorizationHeader.Create(signed, new Uri("http://host" + http.Path + http.QueryString), body, http.Method, auth.GetValueOrDefault("Version"),
                        "TP-HMAC-SHA1", auth.GetValueOrDefault("Nonce"), auth.GetValueOrDefault("RequestDate"), config["developerKey"], config["developerSecret"]).Signature)
                {
                    return Error(401, "tp-authorization does not verify");
                }
                JsonObject request = body == "" ? new JsonObject() : JsonNode.Parse(body).AsObject();
                string[] parts = path.Split('/');
                string id = parts.ElementAtOrDefault(1) ?? "", action = http.Query["action"];
                double amount = (double?)request["transactionAmount"] ?? 0, tip = (double?)request["tipAmount"] ?? 0;
                lock (done)
                {
                    Txn original = done.GetValueOrDefault(id);
                    switch (parts[0], http.Method)
                    {
                        case ("paymentAccount", "POST"):
                            // The payment account token is a random GUID kept only in this
                            // process's memory, unlike a token stored by the payment processor, so
                            // it is lost when this host stops; the Express route accepts only
                            // tokens from this same set.
                            string token = Guid.NewGuid().ToString("N");
                            tokens.Add(token);
                            return Results.Json(Card(new JsonObject { ["_type"] = "paymentAccountResponse", ["isApproved"] = true, ["paymentAccountId"] = token, ["paymentAccountReferenceNumber"] = (string)request["paymentAccountReferenceNumber"] }));
                        case ("paymentAccount", "DELETE"):
                            return tokens.Remove(id) ? Results.Json(new JsonObject { ["_type"] = "paymentAccountResponse", ["isApproved"] = true, ["paymentAccountId"] = id }) : Error(404, "No payment account " + id);
                        case ("storedtransactions", "DELETE"):
                            if (original?.Stored != true)
                            {
                                return Error(404, "No stored transaction " + id);
                            }
                            done.Remove(id);
                            return Results.Json(new JsonObject { ["_type"] = "storedTransactionsResponse", ["storedTransaction"] = new JsonArray(done.Values.Where(t => t.Stored).Select(t => (JsonNode)new JsonObject { ["tpId"] = t.Id, ["transactionType"] = t.Kind, ["transactionAmount"] = t.Amount }).ToArray()) });
                        case ("sale", "POST") when action == "forward":
                            original = done.GetValueOrDefault(http.Query["requestIdToForward"]);
                            if (original?.Stored != true)
                            {
                                return Error(404, "No stored transaction " + http.Query["requestIdToForward"]);
                            }
                            original.Stored = false;
                            return Results.Json(Reply("saleResponse", original, 0));
                        case ("void" or "reversal", "POST") or ("authorization", "POST") when id != "":
                            if (original == null || original.Voided || (parts[0] == "authorization" && original.Kind != "authorization"))
                            {
                                return Error(400, $"No transaction {id} to {parts.Last()}");
                            }
                            original.Voided = parts[0] != "authorization";
                            original.Amount = parts.Last() == "completion" ? amount + tip : original.Amount + (parts.Last() == "incremental" ? amount : 0);
                            return Results.Json(Reply(parts[0] + "Response", original, 0));
                        case ("refund", "POST") when id != "" && !tokens.Contains(id):
                            return Error(400, "No payment account " + id);
                        case ("sale" or "refund" or "authorization", "POST"):
                            // Approval here depends only on the amount plus tip against Limit,
                            // without any card read or processor call; for example, a sale of
                            // 990.00 with a 15.00 tip totals 1005.00, is declined and is not kept
                            // in done.
                            var txn = new Txn { Id = (++next).ToString(), Kind = parts[0], Reference = (string)request["referenceNumber"], Amount = amount + tip, Token = id, Stored = action == "store" };
                            if (txn.Amount <= Limit)
                            {
                                done[txn.Id] = txn;
                            }
                            return Results.Json(Reply(parts[0] + "Response", txn, tip));
                    }
                }
                return Error(404, "No route " + path);
            });
            app.MapPost("/express", async (HttpRequest http) =>
            {
                XElement request = XElement.Parse(await new StreamReader(http.Body).ReadToEndAsync());
                string Value(string name) => request.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";
                string type = request.Name.LocalName, token = Value("PaymentAccountID"), id = Value("TransactionID");
                double amount = Value("TransactionAmount") == "" ? 0 : double.Parse(Value("TransactionAmount"), CultureInfo.InvariantCulture);
                XElement response;
                lock (done)
                {
                    Txn original = done.Values.FirstOrDefault(t => t.Id == id || (id == "" && t.Reference == Value("ReferenceNumber")));
                    if ((Value("AccountID"), Value("AccountToken"), Value("AcceptorID")) != (config["accountId"], config["accountToken"], config["acceptorId"]))
                    {
                        response = Express("101", "Invalid credentials", null);
                    }
                    else if (type == "TransactionQuery")
                    {
                        response = original == null ? Express("90", "No records", null) : Express("0", "Success", original);
                    }
                    else if (type == "CreditCardAuthorizationCompletion")
                    {
                        if (original?.Kind == "authorization")
                        {
                            original.Amount = amount + double.Parse(Value("TipAmount"), CultureInfo.InvariantCulture);
                        }
                        response = original?.Kind != "authorization" ? Express("103", "No authorization " + id, null) : Express("0", "Approved", original);
                    }
                    else if (!tokens.Contains(token))
                    {
                        response = Express("103", "No payment account " + token, null);
                    }
                    else
                    {
                        var txn = new Txn { Id = (++next).ToString(), Kind = type == "CreditCardSale" ? "sale" : "authorization", Reference = Value("ReferenceNumber"), Amount = amount + double.Parse(Value("TipAmount"), CultureInfo.InvariantCulture), Token = token };
                        if (txn.Amount <= Limit)
                        {
                            done[txn.Id] = txn;
                        }
                        response = txn.Amount <= Limit ? Express("0", "Approved", txn) : Express("20", "Declined", null);
                    }
                }
                return Results.Text(new XElement(type + "Response", response).ToString(SaveOptions.DisableFormatting), "text/xml");
            });
        });

        /// <summary>
        /// The card fields are fixed values, whatever card the request names, unlike triPOS, which
        /// reports the card actually read at the lane's device; a statusCode that is already set is
        /// kept, so only replies without one show Approved.
        /// </summary>
        private static JsonObject Card(JsonObject reply)
        {
            reply["accountNumber"] = "411111******1111";
            reply["binValue"] = "411111";
            reply["cardLogo"] = "Visa";
            reply["expirationMonth"] = "12";
            reply["expirationYear"] = "30";
            reply["statusCode"] ??= "Approved";
            reply["_hasErrors"] = false;
            reply["_logs"] = new JsonArray("triPOS stand-in");
            return reply;
        }

        private static JsonObject Reply(string type, Txn txn, double tip)
        {
            bool approved = txn.Amount <= Limit;
            return Card(new JsonObject
            {
                ["_type"] = type, ["isApproved"] = approved, ["isOffline"] = txn.Stored, ["statusCode"] = approved ? "Approved" : "Declined",
                ["transactionId"] = txn.Id, ["approvalNumber"] = approved ? "A" + txn.Id : null, ["approvedAmount"] = approved ? txn.Amount : 0, ["totalAmount"] = txn.Amount,
                ["subTotalAmount"] = txn.Amount - tip, ["tipAmount"] = tip,
                ["_processor"] = new JsonObject { ["expressResponseCode"] = approved ? "0" : "20", ["expressResponseMessage"] = approved ? "Approved" : "Declined", ["processorReferenceNumber"] = txn.Id },
            });
        }

        private static IResult Error(int status, string message) => Results.Json(new JsonObject
        {
            ["_hasErrors"] = true, ["isApproved"] = false, ["_errors"] = new JsonArray(new JsonObject { ["userMessage"] = message, ["developerMessage"] = message }),
        }, statusCode: status);

        /// <summary>An Express reply; a transaction adds its card, transaction and payment account.</summary>
        private static XElement Express(string code, string message, Txn txn) => new("Response",
            new XElement("ExpressResponseCode", code), new XElement("ExpressResponseMessage", message),
            new XElement("ExpressTransactionDate", DateTime.Now.ToString("yyyyMMdd")), new XElement("ExpressTransactionTime", DateTime.Now.ToString("HHmmss")),
            txn == null ? null : new object[]
            {
                new XElement("Card", new XElement("CardLogo", "Visa"), new XElement("CardNumberMasked", "xxxx-xxxx-xxxx-1111"), new XElement("BIN", "411111")),
                new XElement("Transaction", new XElement("TransactionID", txn.Id), new XElement("ApprovalNumber", "A" + txn.Id), new XElement("ReferenceNumber", txn.Reference),
                    new XElement("TranscationStatus", txn.Voided ? "Voided" : "Approved"), new XElement("ApprovedAmount", txn.Amount.ToString("0.00", CultureInfo.InvariantCulture))),
                new XElement("PaymentAccount", new XElement("PaymentAccountID", txn.Token)),
            });
    }
}
