namespace norrotix.OnsitePaymentService;

// The triPOS request bodies TriPosBase builds and the reply parts the *ResponseClass files read,
// written from those calls. Reply members carry the wire key's name; a key not listed is dropped.

/// <summary>
/// A lane request body. Members left null are left out of the JSON, so each request sends only
/// what it sets.
/// </summary>
internal class Request
{
    public int? laneId;
    public double? transactionAmount;
    public string? cardHolderPresentCode;
    public string? clerkNumber;
    public double? convenienceFeeAmount;
    public ConfigOverride? configuration;
    public bool? displayTransactionAmount;
    public bool? invokeManualEntry;
    public string? referenceNumber;
    public double? requestedCashbackAmount;
    public double? salesTaxAmount;
    public string? shiftId;
    public string? ticketNumber;
    public double? tipAmount;
    public string? paymentAccountReferenceNumber;
}

/// <summary>
/// The lane settings a request overrides.
/// </summary>
internal class ConfigOverride
{
    public bool? allowDebit;
    public bool? allowPartialApprovals;
    public bool? checkForDuplicateTransactions;
    public bool? confirmOriginalAmount;
    public bool? isGiftSupported;
    public bool? isManualEntryAllowed;
    public string? marketCode;
    public string? promptForSignature;
    public double? thresholdAmount;
}

/// <summary>
/// What MakeExpressRequest writes into the hosted service's XML; Type labels the reply.
/// </summary>
internal class ExpressRequest
{
    public string? transactionType;
    public string? TransactionID;
    public string? PaymentAccountId;
    public bool useSalesTax;
    public double SalesTaxAmount;
    public double TransactionAmount;
    public string? MarketCode;
    public string? ReferenceNumber;
    public string? TicketNumber;
    public bool AllowPartialApprovals;
    public int PaymentType;
    public int SubmissionType;
    public string? NetworkTransactionID;
    public bool CheckForDuplicateTransactions;
    public int PinPadId;
    public int CardPresentCode;
    public string? CardHolderPresentCode;
    public int CardInputCode;
    public int CVVPresenceCode;
    public int TerminalCapabilityCode;
    public int TerminalEnvironmentCode;
    public int MotoECICode;
    public int TerminalType;
    public double TipAmount;
    public string? Type;
    public string? QueryParameters;
}

public class Errors
{
    public string? userMessage;
    public string? developerMessage;
    public string? exceptionMessage;
    public string? exceptionTypeShortName;
}

public class Links
{
    public string? href;
    public string? method;
    public string? rel;
}

public class Warnings
{
    public string? userMessage;
    public string? developerMessage;
}

public class StoredTransaction
{
    public string? tpId;
    public string? transactionType;
    public double transactionAmount;
}

public class Processor
{
    public string? expressResponseCode;
    public string? expressResponseMessage;
    public string? hostResponseCode;
    public string? hostResponseMessage;
    public List<string>? logs;
    public List<string>? processorLogs;
    public string? processorRawResponse;
    public string? processorReferenceNumber;
    public string? processorRequestFailed;
    public string? processorRequestWasApproved;
    public string? processorResponseCode;
    public string? processorResponseMessage;
    public string? rawResponse;
}

public class Emv
{
    public string? applicationIdentifier;
    public string? applicationLabel;
    public string? applicationPreferredName;
    public string? applicationTransactionCounter;
    public string? cryptogram;
    public string? issuerCodeTableIndex;
    public string? pinBypassed;
}

public class Signature
{
    public string? data;
    public string? format;
    public string? statusCode;
}
