// Replacement for the Adyen .NET library's local terminal API subset, written from its callers.
using System.Text;
using Adyen.ApiSerialization;
using Adyen.HttpClient;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Security;

namespace Adyen.Service
{
    public class TerminalApiLocalService
    {
        private readonly Client _client;
        private readonly SaleToPoiMessageSerializer _serializer;
        private readonly SaleToPoiMessageSecuredEncryptor _encryptor;
        private readonly SaleToPoiMessageSecuredSerializer _securedSerializer;

        public TerminalApiLocalService(Client client, SaleToPoiMessageSerializer serializer, SaleToPoiMessageSecuredEncryptor encryptor, SaleToPoiMessageSecuredSerializer securedSerializer)
        {
            _client = client;
            _serializer = serializer;
            _encryptor = encryptor;
            _securedSerializer = securedSerializer;
        }

        /// <summary>
        /// Encrypts the request, posts it to Config.LocalTerminalApiEndpoint and decrypts the reply.
        /// A reply without a body (as for an abort) gives null; a non-2xx status throws HttpClientException.
        /// </summary>
        public async Task<SaleToPOIResponse> RequestEncryptedAsync(SaleToPOIRequest saleToPoiRequest, EncryptionCredentialDetails encryptionCredentialDetails, CancellationToken cancellationToken = default)
        {
            var secured = _encryptor.Encrypt(_serializer.Serialize(saleToPoiRequest), saleToPoiRequest.MessageHeader, encryptionCredentialDetails);
            using var content = new StringContent(_securedSerializer.Serialize(secured), Encoding.UTF8, "application/json");
            using var response = await _client.HttpClient.PostAsync(_client.Config.LocalTerminalApiEndpoint, content, cancellationToken);
            var body = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpClientException($"HTTP Exception: {(int)response.StatusCode} {response.ReasonPhrase}", body);
            }

            return string.IsNullOrEmpty(body)
                ? null
                : _serializer.Deserialize(_encryptor.Decrypt(_securedSerializer.Deserialize(body), encryptionCredentialDetails));
        }
    }
}

namespace Adyen.Service
{
    /// <summary>The older synchronous call (003's caller): one encrypted request, as TerminalApiLocalService sends it.</summary>
    public class PosPaymentLocalApi
    {
        private readonly TerminalApiLocalService _service;

        public PosPaymentLocalApi(Client client)
        {
            _service = new TerminalApiLocalService(client, new SaleToPoiMessageSerializer(), new SaleToPoiMessageSecuredEncryptor(), new SaleToPoiMessageSecuredSerializer());
        }

        public SaleToPOIResponse TerminalApiLocal(SaleToPOIRequest saleToPoiRequest, EncryptionCredentialDetails encryptionCredentialDetails)
        {
            return _service.RequestEncryptedAsync(saleToPoiRequest, encryptionCredentialDetails).GetAwaiter().GetResult();
        }
    }
}
