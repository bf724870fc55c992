// Stand-in for an Adyen payment terminal (a device that can't be had here), written from 008's client
// code: POST /nexo carries an encrypted nexo request, which is decrypted with the configured key and
// answered from its own content (and the transactions kept so far), encrypted with the same key.
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using Adyen.ApiSerialization;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Security;
using Newtonsoft.Json;

namespace AdyenTerminal;

public sealed class Terminal : IDisposable
{
    private static readonly JsonSerializerSettings Settings = new() { NullValueHandling = NullValueHandling.Ignore };
    private readonly HttpListener _http = new();
    private readonly EncryptionCredentialDetails _key;
    private readonly string _notifyUrl;
    private readonly SaleToPoiMessageSecuredEncryptor _encryptor = new();
    private readonly SaleToPoiMessageSecuredSerializer _secured = new();
    private readonly ConcurrentDictionary<string, TaskCompletionSource> _waiting = new();
    // Payments by POI transaction id, which a reversal names; the last payment of each ServiceID, which a status request names.
    private readonly ConcurrentDictionary<string, PaymentResponse> _payments = new(), _lastByServiceId = new();
    private int _count;

    /// <summary>How long the customer takes at the terminal before a payment or card read is done.</summary>
    public TimeSpan CustomerTime;

    /// <summary>
    /// A request still waiting on the customer is answered at once with the simulator's timeout marker,
    /// which 008 takes as its own timeout; the transaction is finished in the background.
    /// </summary>
    public bool SimulateTimeouts;

    /// <summary>"Category ServiceID" of each request, in the order received.</summary>
    public readonly ConcurrentQueue<string> Received = new();

    public Terminal(int port, EncryptionCredentialDetails key, string notifyUrl)
    {
        _key = key;
        _notifyUrl = notifyUrl;
        _http.Prefixes.Add($"http://127.0.0.1:{port}/");
        _http.Start();
        _ = Task.Run(async () =>
        {
            while (_http.IsListening)
            {
                var context = await _http.GetContextAsync();
                _ = Task.Run(() => AnswerAsync(context));
            }
        });
    }

    /// <summary>Sends a display notification carrying the event text to the status listener.</summary>
    public async Task NotifyAsync(string eventText)
    {
        var header = new MessageHeader { MessageClass = MessageClassType.Device, MessageCategory = MessageCategoryType.Display, MessageType = MessageType.Request, ServiceID = Interlocked.Increment(ref _count).ToString() };
        var output = new DisplayOutput { Device = DeviceType.CashierDisplay, InfoQualify = InfoQualifyType.Status, OutputContent = new OutputContent { OutputFormat = OutputFormatType.MessageRef, PredefinedContent = new PredefinedContent { ReferenceID = "event=" + Uri.EscapeDataString(eventText) } } };
        var json = new SaleToPoiMessageSerializer().Serialize(new SaleToPOIRequest { MessageHeader = header, MessagePayload = new DisplayRequest { DisplayOutput = [output] } });
        using var http = new HttpClient();
        (await http.PostAsync(_notifyUrl, new StringContent(_secured.Serialize(_encryptor.Encrypt(json, header, _key))))).EnsureSuccessStatusCode();
    }

    public void Dispose() => _http.Close();

    private async Task AnswerAsync(HttpListenerContext context)
    {
        string body;
        try
        {
            var secured = _secured.Deserialize(await new StreamReader(context.Request.InputStream).ReadToEndAsync());
            var request = JsonConvert.DeserializeObject<Dictionary<string, SaleToPOIRequest>>(_encryptor.Decrypt(secured, _key))["SaleToPOIRequest"];
            var header = request.MessageHeader;
            Received.Enqueue($"{header.MessageCategory} {header.ServiceID}");
            var answer = Answer(request.MessagePayload, header.ServiceID);
            if (SimulateTimeouts && !answer.IsCompleted)
            {
                throw new TimeoutException("!***SIMULATED_TIMEOUT_EXCEPTION***!");
            }

            header.MessageType = MessageType.Response;
            var payload = await answer;
            var json = JsonConvert.SerializeObject(new { SaleToPOIResponse = new SaleToPOIResponse { MessageHeader = header, MessagePayload = payload } }, Settings);
            body = payload == null ? string.Empty : _secured.Serialize(_encryptor.Encrypt(json, header, _key));
        }
        catch (Exception ex)
        {
            context.Response.StatusCode = 500;
            body = JsonConvert.SerializeObject(new { errors = new[] { ex.Message } });
        }

        await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(body));
        context.Response.Close();
    }

    private Task<object> Answer(object payload, string serviceId) => payload switch
    {
        PaymentRequest payment => AwaitCustomerAsync(serviceId, result => Pay(payment, result)),
        CardAcquisitionRequest => AwaitCustomerAsync(serviceId, result => new CardAcquisitionResponse { Response = result, PaymentInstrumentData = Card(result) }),
        ReversalRequest reversal => Task.FromResult(Reverse(reversal)),
        TransactionStatusRequest status => Task.FromResult(Status(status.MessageReference.ServiceID)),
        AbortRequest abort => Abort(abort.MessageReference.ServiceID),
        DiagnosisRequest => Task.FromResult<object>(new DiagnosisResponse { Response = Success(), HostStatus = [new HostStatus { IsReachableFlag = true }] }),
        EnableServiceRequest => Task.FromResult<object>(new EnableServiceResponse { Response = Success() }),
        _ => throw new NotSupportedException(payload?.GetType().Name),
    };

    /// <summary>Waits for the customer (or an abort) and keeps the payment the answer describes.</summary>
    private async Task<object> AwaitCustomerAsync(string serviceId, Func<Response, object> answer)
    {
        var abort = _waiting[serviceId] = new TaskCompletionSource();
        var aborted = await Task.WhenAny(abort.Task, Task.Delay(CustomerTime)) == abort.Task;
        var payload = answer(aborted ? Failure(ErrorConditionType.Aborted, "Transaction aborted") : Success());
        if (payload is PaymentResponse payment)
        {
            _payments[payment.POIData.POITransactionID.TransactionID] = _lastByServiceId[serviceId] = payment;
        }

        _waiting.TryRemove(serviceId, out _);
        return payload;
    }

    /// <summary>Approved for the requested amount (plus any tip), with the reference it was given.</summary>
    private PaymentResponse Pay(PaymentRequest request, Response result)
    {
        var amounts = request.PaymentTransaction.AmountsReq;
        var id = Interlocked.Increment(ref _count);
        var now = new TransactionIdentification { TransactionID = $"{id:D8}.PSP{id:D8}", TimeStamp = DateTime.UtcNow };
        return new PaymentResponse
        {
            Response = result,
            SaleData = new SaleData { SaleTransactionID = request.SaleData.SaleTransactionID },
            POIData = new POIData { POITransactionID = now },
            PaymentResult = result.Result != ResultType.Success ? null : new PaymentResult
            {
                AmountsResp = new AmountsResp { AuthorizedAmount = amounts.RequestedAmount + (amounts.TipAmount ?? 0), TipAmount = amounts.TipAmount },
                PaymentInstrumentData = Card(result),
                PaymentAcquirerData = new PaymentAcquirerData { ApprovalCode = $"{id:D6}", AcquirerTransactionID = now },
                OnlineFlag = true,
            },
        };
    }

    /// <summary>Ends the transaction waiting on the customer, if any; an abort gets no answer body.</summary>
    private Task<object> Abort(string serviceId)
    {
        if (_waiting.TryGetValue(serviceId, out var waiting))
        {
            waiting.TrySetResult();
        }

        return Task.FromResult<object>(null);
    }

    /// <summary>A reversal of a kept, approved payment is approved and names the original.</summary>
    private object Reverse(ReversalRequest request)
    {
        var original = request.OriginalPOITransaction.POITransactionID;
        var found = _payments.TryGetValue(original.TransactionID, out var payment) && payment.Response.Result == ResultType.Success;
        return new ReversalResponse
        {
            Response = found ? Success("Reversed") : Failure(ErrorConditionType.NotFound, "Original transaction not found"),
            ReversedAmount = found ? request.ReversedAmount : null,
            POIData = new POIData { POITransactionID = original },
        };
    }

    private object Status(string serviceId)
    {
        _lastByServiceId.TryGetValue(serviceId, out var payment);
        return new TransactionStatusResponse
        {
            Response = _waiting.ContainsKey(serviceId) ? Failure(ErrorConditionType.InProgress, "Transaction in progress")
                : payment == null ? Failure(ErrorConditionType.NotFound, "Transaction not found") : Success(),
            RepeatedMessageResponse = payment == null ? null : new RepeatedMessageResponse { RepeatedResponseMessageBody = new RepeatedResponseMessageBody { MessagePayload = payment } },
        };
    }

    /// <summary>The card the customer presents; it is tapped, and the result's additional response says so.</summary>
    private static PaymentInstrumentData Card(Response result)
    {
        result.AdditionalResponse ??= Convert.ToBase64String(Encoding.UTF8.GetBytes("""{"additionalData":{"posEntryMode":"CLESS_CHIP"}}"""));
        return result.Result != ResultType.Success ? null : new PaymentInstrumentData
        {
            CardData = new CardData { PaymentBrand = "visa", MaskedPAN = "411111******1111", SensitiveCardData = new SensitiveCardData { PAN = "4111111111111111", ExpiryDate = "1230" }, EntryMode = [EntryModeType.Contactless] },
        };
    }

    /// <summary>With a message, the additional response carries it, as a reversal's does.</summary>
    private static Response Success(string message = null) =>
        new() { Result = ResultType.Success, AdditionalResponse = message == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { message }))) };

    private static Response Failure(ErrorConditionType condition, string message) =>
        new() { Result = ResultType.Failure, ErrorCondition = condition, AdditionalResponse = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { message }))) };

    private class EnableServiceResponse
    {
        public Response Response;
    }
}
