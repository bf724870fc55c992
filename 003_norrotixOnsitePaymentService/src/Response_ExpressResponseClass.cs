/*
 * Models a nested JSON reply and copies the parts a caller needs onto an
 * OPS.AuthorizationResponse. The top-level Response object carries a result code and message, date
 * and time parts, and Batch, Card, Transaction and PaymentAccount sub-objects. Newtonsoft.Json
 * fills the classes from their attribute keys. ConvertToAuthorizationResponse then walks Response
 * section by section and copies only non-null values, so values the target already held survive.
 * Approval is reset to false first. It is then turned on by either of two separate checks, one on
 * the transaction status and one on the response message.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

/// <summary>
/// All batch values are held as text, including the batch amount.
/// </summary>
public class Batch
{
    /// <summary>
    ///     Batch Identifier
    /// </summary>
    [JsonProperty(PropertyName = "HostBatchID")]
    public string? HostBatchID { get; set; }

    /// <summary>
    ///     Transaction Identifier
    /// </summary>
    [JsonProperty(PropertyName = "HostItemID")]
    public string? HostItemID { get; set; }
    
    /// <summary>
    ///     Reversal Queue Identifier
    /// </summary>
    [JsonProperty(PropertyName = "HostReversalQueueID")]
    public string? HostReversalQueueID { get; set; }

    /// <summary>
    ///     Overall Batch amount
    /// </summary>
    [JsonProperty(PropertyName = "HostBatchAmount")]
    public string? HostBatchAmount { get; set; }
}

/// <summary>
/// ConvertToAuthorizationResponse copies CardLogo, BIN, both expiry parts and CardNumberMasked from
/// here. CardLevelResults stays only on this object.
/// </summary>
public class Card
{
    /// <summary>
    ///     Credit Card Expiration Month
    /// </summary>
    [JsonProperty(PropertyName = "ExpirationMonth")]
    public string? ExpirationMonth { get; set; }

    /// <summary>
    ///     Credit Card Expiration Year
    /// </summary>
    [JsonProperty(PropertyName = "ExpirationYear")]
    public string? ExpirationYear { get; set; }

    /// <summary>
    ///     Credit Card Logo
    /// </summary>
    [JsonProperty(PropertyName = "CardLogo")]
    public string? CardLogo { get; set; }

    /// <summary>
    ///     Credit Card Number Masked
    /// </summary>
    [JsonProperty(PropertyName = "CardNumberMasked")]
    public string? CardNumberMasked { get; set; }

    /// <summary>
    ///     Bank Identification Number
    /// </summary>
    [JsonProperty(PropertyName = "BIN")]
    public string? BIN { get; set; }

    /// <summary>
    ///     Debit Cards, Processed Offline Transaction Results
    /// </summary>
    [JsonProperty(PropertyName = "CardLevelResults")]
    public string? CardLevelResults { get; set; }
}

/// <summary>
/// ConvertToAuthorizationResponse reads TransactionID, the status, status code, ApprovalNumber,
/// NetworkTransactionID and ApprovedAmount from here. The other identifiers remain on this object.
/// </summary>
public class Transaction
{
    /// <summary>
    ///     ID to help track and identify the transaction. Used for all follow up transaction (i.e. VoidTransaction)
    /// </summary>
    [JsonProperty(PropertyName = "TransactionID")]
    public string? TransactionID { get; set; }

    [JsonProperty(PropertyName = "ReferenceNumber")]
    public string? ReferenceNumber { get; set; }

    /// <summary>
    ///     Processor Name
    /// </summary>
    [JsonProperty(PropertyName = "ProcessorName")]
    public string? ProcessorName { get; set; }

    /// <summary>
    /// The payload must carry the key exactly as written in the attribute, not the property name,
    /// for this to be filled. The converter's approval check depends on it.
    /// </summary>
    [JsonProperty(PropertyName = "TranscationStatus")]
    public string? TransactionStatus { get; set; }

    [JsonProperty(PropertyName = "TransactionStatusCode")]
    public string? TransactionStatusCode { get; set; }

    /// <summary>
    /// The Duplicate* values are plain strings from the payload; nothing here links them to
    /// TransactionID or HostItemID.
    /// </summary>
    [JsonProperty(PropertyName = "DuplicateApprovalNumber")]
    public string? DuplicateApprovalNumber { get; set; }

    [JsonProperty(PropertyName = "DuplicateTransactionID")]
    public string? DuplicateTransactionID { get; set; }

    [JsonProperty(PropertyName = "DuplicateHostItemID")]
    public string? DuplicateHostItemID { get; set; }

    [JsonProperty(PropertyName = "ApprovalNumber")]
    public string? ApprovalNumber { get; set; }

    /// <summary>
    /// AcquirerData is opaque text and is not parsed anywhere in this class.
    /// </summary>
    [JsonProperty(PropertyName = "AcquirerData")]
    public string? AcquirerData { get; set; }

    /// <summary>
    ///     Network Reference Identification
    /// </summary>
    [JsonProperty(PropertyName = "HostTransactionID")]
    public string? HostTransactionID { get; set; }

    /// <summary>
    ///     Total Approved Amount
    /// </summary>
    [JsonProperty(PropertyName = "ApprovedAmount")]
    public double ApprovedAmount { get; set; }

    /// <summary>
    ///     Response of Reference information for each card payment Transaction
    /// </summary>
    [JsonProperty(PropertyName = "NetworkTransactionID")]
    public string? NetworkTransactionID { get; set; }

    /// <summary>
    ///     Reference number used by some ATM/Debit Card payment networks to track the processing of each and every
    ///     transaction.
    /// </summary>
    [JsonProperty(PropertyName = "RetrievalReferenceNumber")]
    public string? RetrievalReferenceNumber { get; set; }

    /// <summary>
    ///     System Trace Audit Number(STAN)
    /// </summary>
    [JsonProperty(PropertyName = "SystemTraceAuditNumber")]
    public string? SystemTraceAuditNumber { get; set; }
}

/// <summary>
/// Only PaymentAccountID is copied onto the target, and only when both this object and that value
/// are present.
/// </summary>
public class PaymentAccount
{
    [JsonProperty(PropertyName = "PaymentAccountID")]
    public string? PaymentAccountID { get; set; }

    [JsonProperty(PropertyName = "PaymentAccountReferenceNumber")]
    public string? PaymentAccountReferenceNumber { get; set; }
}

/// <summary>
/// Date, time and timezone arrive as separate strings. The converter joins date and time but leaves
/// the timezone out.
/// </summary>
public class ExpressResponse
{
    [JsonProperty(PropertyName = "ExpressResponseCode")]
    public string? ExpressResponseCode { get; set; }

    [JsonProperty(PropertyName = "ExpressResponseMessage")]
    public string? ExpressResponseMessage { get; set; }

    [JsonProperty(PropertyName = "ExpressTransactionDate")]
    public string? ExpressTransactionDate { get; set; }

    [JsonProperty(PropertyName = "ExpressTransactionTime")]
    public string? ExpressTransactionTime { get; set; }

    [JsonProperty(PropertyName = "ExpressTransactionTimezone")]
    public string? ExpressTransactionTimezone { get; set; }

    [JsonProperty(PropertyName = "Batch")] public Batch? Batch { get; set; }
    [JsonProperty(PropertyName = "Card")] public Card? Card { get; set; }

    [JsonProperty(PropertyName = "Transaction")]
    public Transaction? Transaction { get; set; }

    [JsonProperty(PropertyName = "PaymentAccount")]
    public PaymentAccount? PaymentAccount { get; set; }

    /// <summary>
    /// HostResponseCode is kept apart from ExpressResponseCode; only the latter is copied to the
    /// target's Processor.
    /// </summary>
    [JsonProperty(PropertyName = "HostResponseCode")]
    public string? HostResponseCode { get; set; }

    /// <summary>
    /// The property keeps the underscore of its key. It is copied to the target's Type when
    /// present.
    /// </summary>
    [JsonProperty(PropertyName = "_type")] public string? _type { get; set; }
}

/// <summary>
/// Wrapper matching the outer JSON object, whose single Response key holds the whole reply.
/// </summary>
public class ExpressResponseClass
{
        [JsonProperty(PropertyName = "Response")]
        public ExpressResponse? Response { get; set; }

        /// <summary>
        /// Fills the caller's result in place: the target is passed by ref and only its members are
        /// assigned. With a null Response, IsApproved is set to false and nothing else changes.
        /// Otherwise, absent sections are skipped and each field is copied only when non-null. Date
        /// and time are joined with one space; for example, date D and time T give "D T", and a
        /// null time leaves a trailing space.
        /// </summary>
        public void ConvertToAuthorizationResponse(ref OPS.AuthorizationResponse authorizationResponse)
        {
            // This reset runs before any check so that a target reused from an earlier call cannot
            // stay approved. Later steps only ever set it to true.
            authorizationResponse.IsApproved = false;

            if (Response is not null)
            {
                //* #3 CARD INFORMATION ................................. _Card_
                if (Response.Card is not null)
                {
                    if (Response.Card.CardLogo is not null)
                        authorizationResponse.CardLogo = Response.Card.CardLogo;

                    if (Response.Card.BIN is not null)
                        authorizationResponse.BinValue = Response.Card.BIN;

                    if (Response.Card.ExpirationYear is not null)
                        authorizationResponse.ExpirationYear = Response.Card.ExpirationYear;

                    if (Response.Card.ExpirationMonth is not null)
                        authorizationResponse.ExpirationMonth = Response.Card.ExpirationMonth;

                    // The masked card number is written to AccountNumber.
                    if (Response.Card.CardNumberMasked is not null)
                        authorizationResponse.AccountNumber = Response.Card.CardNumberMasked;
                }

                //* #4 PAYMENT ACCOUNT (NEVER PUT IN XML RETURN IF MISSING) _PaymentAccount_
                if (Response.PaymentAccount is not null && Response.PaymentAccount.PaymentAccountID is not null)
                    authorizationResponse.PaymentAccountId = Response.PaymentAccount.PaymentAccountID;

                //* #5 TRANSACTION INFORMATION .......................... _Transaction_
                if (Response.Transaction is not null)
                {
                    // TransactionID feeds both TransactionId and Nonce, so the two hold the same
                    // value after conversion.
                    if (Response.Transaction.TransactionID is not null)
                    {
                        authorizationResponse.TransactionId = Response.Transaction.TransactionID;
                        authorizationResponse.Nonce = Response.Transaction.TransactionID;
                    }

                    // The check ignores case and accepts exactly "approved" or "PartialApproved"
                    // with no space. For example, APPROVED passes here, while "Partial Approved"
                    // fails here but can still pass the message check below.
                    if (Response.Transaction.TransactionStatus is not null)
                        if (Response.Transaction.TransactionStatus.Equals("approved",
                                StringComparison.OrdinalIgnoreCase) ||
                            Response.Transaction.TransactionStatus.Equals("PartialApproved",
                                StringComparison.OrdinalIgnoreCase))
                            authorizationResponse.IsApproved = true;

                    if (Response.Transaction.TransactionStatusCode is not null)
                        authorizationResponse.StatusCode = Response.Transaction.TransactionStatusCode;

                    if (Response.Transaction.ApprovalNumber is not null)
                        authorizationResponse.ApprovalNumber = Response.Transaction.ApprovalNumber;

                    if (Response.Transaction.TransactionID is not null)
                        authorizationResponse.TransactionId = Response.Transaction.TransactionID;

                    if (Response.Transaction.NetworkTransactionID is not null)
                        authorizationResponse.NetworkTransactionID = Response.Transaction.NetworkTransactionID;
                    
                    // This is copied whenever Transaction exists, even without a null test. A
                    // payload lacking ApprovedAmount writes 0 over any earlier amount.
                    authorizationResponse.ApprovedAmount = Response.Transaction.ApprovedAmount;
                }

                //* #6 TRANSACTION DATE AND TIME COMBINED AS EXPRESSED IN EXPRESS ......... __TransactionDateTime__
                if (Response.ExpressTransactionDate is not null)
                    authorizationResponse.TransactionDateTime =
                        Response.ExpressTransactionDate + " " + Response.ExpressTransactionTime;

                //* PROCESSOR ....................................................... __Processor__
                authorizationResponse.Processor = new OPS.Processor();

                // A new OPS.Processor has just replaced whatever the target held, so this code
                // stays at that object's default when the payload lacks it.
                if (Response.ExpressResponseCode is not null)
                        authorizationResponse.Processor.ExpressResponseCode = Response.ExpressResponseCode;

                if (Response.ExpressResponseMessage is not null)
                {
                    authorizationResponse.Processor.ExpressResponseMessage = Response.ExpressResponseMessage;
                    // This check uses "Partial Approved" with a space, unlike the status check.
                    // Either match alone sets IsApproved, so an approved message makes the result
                    // approved whatever the status said.
                    if (Response.ExpressResponseMessage.Equals("approved", StringComparison.OrdinalIgnoreCase) ||
                        Response.ExpressResponseMessage.Equals("Partial Approved", StringComparison.OrdinalIgnoreCase))
                        authorizationResponse.IsApproved = true;
                }

                if (Response._type is not null)
                    authorizationResponse.Type = Response._type;
            }
        }
}
