// Stands in for the GPS web API (JSON; HTTPS in production, plain HTTP on loopback here) and its
// OAuth2 token server (client credentials), as the older service (003) uses them; issue "Gps (010)"
// calls the same gateway. It keeps the payments, stored-value references and gift cards it is given
// and answers from them: "status":"OK", or "status":"ERROR" with error_code, cepay_error_name and error_msg.
// A credit made at a terminal reaches the real gateway from the acquirer, which the stand-in cannot
// see: /void-unreferenced-credit voids any tender reference once.
// Add an endpoint with one more Map line.
namespace Hosts
{
    public static class GpsGateway
    {
        private class Payment { public double Amount, Refunded; public bool Voided, AuthOnly; public string MaskedPan, CardType, OfflineAuthId; }
        private class Card { public string Number, Pin; public double Balance; public bool Active; }
        /// <summary>A stored-value operation: its card, what it did to the balance and what it holds.</summary>
        private class Reference { public Card Card; public double Amount, Held; }

        private static readonly HashSet<string> tokens = new();
        private static readonly Dictionary<string, Payment> payments = new();
        private static readonly Dictionary<string, Card> cards = new();
        private static readonly Dictionary<string, Reference> references = new();
        private static readonly HashSet<string> voidedCredits = new();
        private static int next = 1000;

        public static WebApplication Start(int port) => Program.Web(port, app =>
        {
            app.MapPost("/oauth2/token", (HttpRequest http) =>
            {
                // Any non-empty client_id, or any Authorization header that starts with "Basic ",
                // gets a token here, and no secret is checked; an OAuth2 token server
                // authenticates the client's credentials before it issues a client-credentials
                // token.
                if (http.Form["grant_type"] != "client_credentials" || (string.IsNullOrEmpty(http.Form["client_id"]) && !http.Headers.Authorization.ToString().StartsWith("Basic ")))
                {
                    return Results.Json(new { error = "invalid_client" }, statusCode: 400);
                }
                string token = Guid.NewGuid().ToString("N");
                lock (tokens) tokens.Add(token);
                // The token stays valid until the process ends, though expires_in gives 3600
                // seconds; under OAuth2 a token stops being accepted once that lifetime has
                // passed.
                return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
            });
            app.Use(async (context, nextStep) =>
            {
                bool known;
                lock (tokens) known = tokens.Contains(context.Request.Headers.Authorization.ToString().Replace("Bearer ", ""));
                if (known || context.Request.Path == "/oauth2/token")
                {
                    await nextStep();
                    return;
                }
                await Error(401, "UNAUTHORIZED", "Unknown bearer token").ExecuteAsync(context);
            });

            app.MapGet("/health", () => Ok(new JsonObject()));
            // An approval stored without a capture amount ("CONFIRMED") is an authorization still to capture.
            Map(app, "POST", "/external-payment-txn", (body, _) =>
            {
                string reference = "PR" + ++next;
                payments[reference] = new Payment { Amount = (double)(body["captureAmount"] ?? body["authAmount"]), AuthOnly = body["captureAmount"] == null, MaskedPan = (string)body["maskedPan"], CardType = (string)body["cardType"], OfflineAuthId = (string)body["offlineAuthId"] };
                return Results.Json(new JsonObject { ["paymentReference"] = reference, ["authId"] = next });
            });
            Map(app, "PATCH", "/external-payment-txn/payment-ref/{id}", (body, id) =>
            {
                if (!payments.TryGetValue(id, out Payment payment))
                {
                    return Error(404, "RESOURCE_NOT_FOUND", "No payment " + id);
                }
                (payment.Amount, payment.MaskedPan) = ((double)(body["captureAmount"] ?? body["authAmount"]), (string)body["maskedPan"]);
                return Results.Json(new JsonObject { ["paymentReference"] = id, ["authId"] = ++next });
            });
            Map(app, "POST", "/subsequent-payment", (body, _) =>
            {
                Payment earlier = Find((string)body["paymentReference"], (string)body["offline_auth_id"]);
                if (earlier == null || earlier.Voided)
                {
                    return Error(404, "RESOURCE_NOT_FOUND", "No payment " + body["paymentReference"] + body["offline_auth_id"]);
                }
                string reference = "PR" + ++next;
                payments[reference] = new Payment { Amount = (double)body["authTotal"], AuthOnly = (bool?)body["auth_only"] == true, MaskedPan = earlier.MaskedPan, CardType = earlier.CardType };
                return Ok(new JsonObject { ["amount"] = payments[reference].Amount, ["approval_code"] = "A" + next, ["auth_id"] = next, ["masked_pan"] = earlier.MaskedPan, ["card_type_code"] = earlier.CardType, ["paymentReference"] = reference });
            });
            Map(app, "PATCH", "/auth-adjustment/payment-ref/{id}", (body, id) => WithAuthorization(id, payment => true, payment =>
            {
                payment.Amount = (double)body["amount"];
                return Ok(new JsonObject { ["paymentReference"] = id, ["amount"] = payment.Amount, ["approval_code"] = "A" + ++next, ["auth_id"] = next, ["masked_pan"] = payment.MaskedPan });
            }));
            Map(app, "POST", "/capture/payment-ref/{id}", (body, id) => WithAuthorization(id, payment => (double)body["amount"] <= payment.Amount, payment =>
            {
                (payment.Amount, payment.AuthOnly) = ((double)body["amount"], false);
                return Ok(new JsonObject { ["gateway_txn_reference"] = "CP" + ++next });
            }));
            Map(app, "POST", "/void-unreferenced-credit", (body, _) => string.IsNullOrEmpty((string)body["tender_reference"]) || !voidedCredits.Add((string)body["tender_reference"])
                ? Error(400, "SYSTEM_INVALID_REVERSAL", "Cannot void credit " + body["tender_reference"])
                : Ok(new JsonObject { ["gateway_txn_reference"] = "VC" + ++next }));
            Map(app, "POST", "/credit/payment-ref/{id}", (body, id) => Refund(payments.GetValueOrDefault(id), body, id));
            Map(app, "POST", "/credit/offline-auth-id/{id}", (body, id) => Refund(Find(null, id), body, id));
            Map(app, "PATCH", "/reversal/payment-ref/{id}", (body, id) =>
            {
                Payment payment = payments.GetValueOrDefault(id);
                if (payment == null || payment.Voided || payment.Refunded > 0)
                {
                    return Error(payment == null ? 404 : 400, payment == null ? "RESOURCE_NOT_FOUND" : "SYSTEM_INVALID_REVERSAL", "Cannot reverse " + id);
                }
                payment.Voided = true;
                return Ok(new JsonObject());
            });

            // Stored value. A pre-check binds a card (or, for a new card, none) to a new reference.
            Map(app, "POST", "/svc-precheck", (body, _) =>
            {
                string number = (string)body["card_number"];
                Card card = string.IsNullOrEmpty(number) ? null : cards.GetValueOrDefault(number);
                if ((string)body["check_type"] == "activate" && card == null && !string.IsNullOrEmpty(number))
                {
                    card = cards[number] = new Card { Number = number, Pin = (string)body["pin"] };
                }
                else if (!string.IsNullOrEmpty(number) && (card == null || card.Pin != (string)body["pin"] || card.Active == ((string)body["check_type"] == "activate")))
                {
                    return Error(400, "CARD_INVALID", "Card not usable for " + body["check_type"]);
                }
                return CardReply(card, NewReference(card, 0, 0));
            });
            Map(app, "POST", "/svc-register", (body, _) => WithReference(body, reference => reference.Card == null, reference =>
            {
                reference.Card = cards[(6000000000000000 + next).ToString()] = new Card { Number = (6000000000000000 + next).ToString(), Pin = (next % 10000).ToString("D4"), Active = true };
                return Credit(body, reference, true);
            }));
            Map(app, "POST", "/svc-activate", (body, _) => WithReference(body, reference => reference.Card?.Active == false, reference =>
            {
                reference.Card.Active = true;
                return Credit(body, reference);
            }));
            Map(app, "POST", "/svc-increment", (body, _) => WithReference(body, reference => reference.Card?.Active == true, reference => Credit(body, reference)));
            Map(app, "POST", "/svc-credit", (body, _) => WithReference(body, reference => reference.Card?.Active == true, reference => Credit(body, reference)));
            Map(app, "POST", "/svc-getbalance", (body, _) => WithCard(body, card => CardReply(card, "")));
            Map(app, "POST", "/svc-preauth", (body, _) => WithCard(body, card =>
            {
                double amount = (double)body["amount"];
                if (card.Balance < amount)
                {
                    return Error(400, "INSUFFICIENT_FUNDS", $"Balance {card.Balance} is less than {amount}");
                }
                card.Balance -= amount;
                return CardReply(card, NewReference(card, -amount, amount), amount);
            }));
            Map(app, "POST", "/svc-postauth", (body, _) => WithReference(body, reference => reference.Held >= (double)body["amount"], reference =>
            {
                reference.Card.Balance += reference.Held - (double)body["amount"];
                reference.Amount = -(double)body["amount"];
                reference.Held = 0;
                return CardReply(reference.Card, (string)body["paymentReference"], (double)body["amount"]);
            }));
            Map(app, "POST", "/svc-void", (body, _) => WithCard(body, card =>
            {
                // The reply's balance is what the void pays out.
                double balance = card.Balance;
                card.Balance = 0;
                card.Active = false;
                return CardReply(card, NewReference(card, -balance, 0), balance: balance);
            }));
            Map(app, "POST", "/svc-reversal", (body, _) => WithReference(body, reference => reference.Card != null, reference =>
            {
                reference.Card.Balance += reference.Held - reference.Amount;
                reference.Amount = reference.Held = 0;
                return CardReply(reference.Card, (string)body["paymentReference"]);
            }));
        });

        /// <summary>
        /// Maps an endpoint whose handler gets the JSON body and the {id} route value, one at a time.
        /// </summary>
        private static void Map(WebApplication app, string method, string pattern, Func<JsonNode, string, IResult> handle) =>
            app.MapMethods(pattern, [method], async (HttpContext context) =>
            {
                JsonNode body = await JsonNode.ParseAsync(context.Request.Body);
                lock (payments)
                {
                    return handle(body, (string)context.Request.RouteValues["id"]);
                }
            });

        private static IResult Ok(JsonObject reply)
        {
            reply["status"] = "OK";
            return Results.Json(reply);
        }

        private static IResult Error(int statusCode, string code, string message) =>
            Results.Json(new JsonObject { ["status"] = "ERROR", ["error_code"] = code, ["cepay_error_name"] = code, ["error_msg"] = message }, statusCode: statusCode);

        /// <summary>
        /// A payment by its reference, else by the offline auth id it was stored with.
        /// </summary>
        private static Payment Find(string reference, string offlineAuthId) =>
            payments.GetValueOrDefault(reference ?? "") ?? payments.Values.FirstOrDefault(payment => !string.IsNullOrEmpty(offlineAuthId) && payment.OfflineAuthId == offlineAuthId);

        /// <summary>
        /// Refunds a captured payment, up to what it took.
        /// </summary>
        private static IResult Refund(Payment payment, JsonNode body, string id)
        {
            if (payment == null || payment.Voided || payment.AuthOnly || payment.Refunded + (double)body["amount"] > payment.Amount)
            {
                return Error(payment == null ? 404 : 400, payment == null ? "RESOURCE_NOT_FOUND" : "RESOURCE_STATE_INVALID", "Cannot refund " + id);
            }
            payment.Refunded += (double)body["amount"];
            return Ok(new JsonObject { ["refundReference"] = "RF" + ++next, ["cardLastFour"] = payment.MaskedPan?[^4..], ["cardTypeCode"] = payment.CardType });
        }

        /// <summary>
        /// Runs handle on an authorization not yet captured or voided for which usable holds.
        /// </summary>
        private static IResult WithAuthorization(string id, Func<Payment, bool> usable, Func<Payment, IResult> handle)
        {
            Payment payment = payments.GetValueOrDefault(id);
            if (payment == null)
            {
                return Error(404, "RESOURCE_NOT_FOUND", "No payment " + id);
            }
            return payment.AuthOnly && !payment.Voided && usable(payment) ? handle(payment) : Error(400, "RESOURCE_STATE_INVALID", "Payment " + id + " is not an open authorization");
        }

        private static string NewReference(Card card, double amount, double held)
        {
            string reference = "SV" + ++next;
            references[reference] = new Reference { Card = card, Amount = amount, Held = held };
            return reference;
        }

        private static IResult WithCard(JsonNode body, Func<Card, IResult> handle)
        {
            Card card = cards.GetValueOrDefault((string)body["card_number"] ?? "");
            return card?.Active == true && card.Pin == (string)body["pin"] ? handle(card) : Error(404, "CARD_INVALID", "Unknown card or PIN");
        }

        private static IResult WithReference(JsonNode body, Func<Reference, bool> usable, Func<Reference, IResult> handle)
        {
            Reference reference = references.GetValueOrDefault((string)body["paymentReference"] ?? "");
            return reference != null && usable(reference) ? handle(reference) : Error(400, "RESOURCE_STATE_INVALID", "Reference " + body["paymentReference"] + " not usable");
        }

        private static IResult Credit(JsonNode body, Reference reference, bool showCard = false)
        {
            double amount = (double)body["amount"];
            reference.Card.Balance += amount;
            reference.Amount += amount;
            return CardReply(reference.Card, (string)body["paymentReference"], showCard: showCard);
        }

        private static IResult CardReply(Card card, string reference, double preAuth = 0, double? balance = null, bool showCard = false) => Ok(new JsonObject
        {
            ["provider_id"] = 1, ["provider_name"] = "GPS Gift", ["transaction_time"] = DateTime.Now.ToString("s"), ["currency"] = "USD", ["auth_id"] = next,
            ["balance"] = balance ?? card?.Balance ?? 0, ["pre_auth_balance"] = preAuth, ["masked_card_number"] = card == null ? "" : "************" + card.Number[^4..],
            ["card_expire_date"] = "1230", ["reference"] = reference, ["paymentReference"] = reference,
            ["card_number"] = showCard ? card.Number : null, ["pin"] = showCard ? card.Pin : null
        });
    }
}
