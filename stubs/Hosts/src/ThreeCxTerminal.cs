// Stands in for the 3CX payment terminal the older service (003) drives over TCP: one XML Request
// per connection, plain or framed (SYN SYN SYN STX, sequence, XML, ETX, CRC-16), answered the same
// way with an approved Response of the request's Type built from the request's own fields. Replies
// are kept by reference, so an EftData inquiry gets the earlier reply again.
using norrotix.OnsitePaymentService;

namespace Hosts
{
    public static class ThreeCxTerminal
    {
        private static readonly Dictionary<string, XElement> replies = new();

        public static void Start(int port) => Program.Listen(port, stream =>
        {
            string text = Program.ReadUntil(stream, "</Request>");
            int start = text.IndexOf('<'), end = text.IndexOf("</Request>") + "</Request>".Length;
            byte[] reply = Encoding.Latin1.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" + Answer(XElement.Parse(text[start..end])));
            if (text[0] == '\x16')
            {
                var frame = new List<byte> { 0x01 };
                frame.AddRange(reply);
                frame.Add(0x03);
                frame.AddRange(Crc16.StringToByteArray(Crc16.ComputeChecksum([.. frame]).ToString("x4")));
                reply = [0x16, 0x16, 0x16, 0x02, .. frame];
            }
            stream.Write(reply);
            // The service closes the connection once it has the reply (after its ACK when framed).
            stream.CopyTo(Stream.Null);
        });

        private static XElement Answer(XElement request)
        {
            string type = (string)request.Attribute("Type"), reference = (string)request.Attribute("RequesterTransRefNum") ?? "";
            lock (replies)
            {
                if (type == "EftData")
                {
                    var earlier = new XElement(replies.GetValueOrDefault(reference) ?? new XElement("Response", new XElement("Result", "D"), new XElement("ResultReason", "NF"), new XElement("Message", "Transaction not found")));
                    earlier.SetAttributeValue("Type", type);
                    return earlier;
                }
                double amount = (double?)request.Element("Amount") ?? 0, extra = (double?)request.Element("AmountExtra") ?? 0;
                var reply = new XElement("Response", new XAttribute("Type", type), new XAttribute("RequesterTransRefNum", reference),
                    new XAttribute("RequesterLocationId", (string)request.Attribute("RequesterLocationId") ?? ""),
                    new XElement("Result", "A"), new XElement("ResultReason", "00"), new XElement("Message", type == "Cancel" ? "Cancel success" : "Approved"),
                    new XElement("AmountUsed", amount), new XElement("AmountExtra", extra), new XElement("BankAuthCode", $"{(uint)reference.GetHashCode() % 1000000:D6}"),
                    new XElement("BankResultCode", "00"), new XElement("CardNumber", "476173******0119"), new XElement("CardSchemeName", "VISA CREDIT"),
                    new XElement("CardSchemeId", "VI"), new XElement("CardExpiryDate", "1228"), new XElement("CardInputMethod", "C"), new XElement("CardTrack2Data", "476173******0119=2812"),
                    new XElement("CurrencyUsed", "EUR"), new XElement("EmvTerminalId", (string)request.Element("EmvTerminalId") ?? ""),
                    new XElement("TimeStamp", (string)request.Element("TimeStamp") ?? DateTime.Now.ToString("yyyyMMddHHmmss")),
                    new XElement("TransRefNum", "T" + reference), new XElement("Token", (string)request.Element("Token") ?? "TK" + reference),
                    request.Element("EftSettlementType"), request.Element("EftAuthorizationType"));
                replies[reference] = reply;
                return reply;
            }
        }
    }
}
