// Tests the replacement of the Adyen local terminal API subset (stubs/Adyen).
using System.Net;
using Adyen;
using Adyen.ApiSerialization;
using Adyen.Model.Terminal;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Security;
using Adyen.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AdyenReplacement.Tests;

public class TerminalApiLocalServiceTests
{
    private static readonly EncryptionCredentialDetails Credentials = new() { KeyVersion = 1, AdyenCryptoVersion = 1, KeyIdentifier = "key", Password = "passphrase" };

    [Fact]
    public async Task RequestEncryptedAsync_TerminalDecryptsRequest_AndEncryptedReplyComesBackTyped()
    {
        var request = new SaleToPOIRequest
        {
            MessageHeader = new MessageHeader { MessageClass = MessageClassType.Service, MessageCategory = MessageCategoryType.Payment, MessageType = MessageType.Request, ServiceID = "1" },
            MessagePayload = new PaymentRequest
            {
                SaleData = new SaleData { SaleToAcquirerData = new SaleToAcquirerData { TenderOption = "ReceiptHandler" } },
                PaymentTransaction = new PaymentTransaction { AmountsReq = new AmountsReq { Currency = "EUR", RequestedAmount = 12.5m } },
            },
        };
        JObject received = null;
        var terminal = new FakeTerminal(body =>
        {
            var encryptor = new SaleToPoiMessageSecuredEncryptor();
            received = JObject.Parse(encryptor.Decrypt(new SaleToPoiMessageSecuredSerializer().Deserialize(body), Credentials));
            const string reply = """{"SaleToPOIResponse":{"MessageHeader":{"MessageClass":"Service","MessageCategory":"Payment","MessageType":"Response","ServiceID":"1"},"PaymentResponse":{"Response":{"Result":"Failure","ErrorCondition":"Refusal"}}}}""";
            return new SaleToPoiMessageSecuredSerializer().Serialize(encryptor.Encrypt(reply, new MessageHeader { MessageType = MessageType.Response }, Credentials));
        });
        var client = new Client(new Config { LocalTerminalApiEndpoint = "https://terminal:8443/nexo", Timeout = 5000 }, new HttpClient(terminal));
        var service = new TerminalApiLocalService(client, new SaleToPoiMessageSerializer(), new SaleToPoiMessageSecuredEncryptor(), new SaleToPoiMessageSecuredSerializer());

        var response = await service.RequestEncryptedAsync(request, Credentials, CancellationToken.None);

        Assert.Equal("Payment", (string)received["SaleToPOIRequest"]["MessageHeader"]["MessageCategory"]);
        var sent = received["SaleToPOIRequest"]["PaymentRequest"].ToObject<PaymentRequest>();
        Assert.Equal(12.5m, sent.PaymentTransaction.AmountsReq.RequestedAmount);
        Assert.Equal("ReceiptHandler", sent.SaleData.SaleToAcquirerData.TenderOption);
        Assert.Equal(ErrorConditionType.Refusal, ((PaymentResponse)response.MessagePayload).Response.ErrorCondition);
    }

    private class FakeTerminal(Func<string, string> reply) : HttpMessageHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(reply(await request.Content.ReadAsStringAsync(cancellationToken))) };
        }
    }
}
