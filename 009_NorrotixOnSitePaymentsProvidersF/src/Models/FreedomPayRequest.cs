/*
 * Builds the XML request body for each payment operation, with one constructor per incoming
 * request type. Each constructor sets the request type, amounts and ids, then shared helpers fill
 * in store, terminal, clerk, token, tax, item and billing data. Sales, authorizations, refunds and
 * inquiries take a new sequence id from the caller. Voids, captures and re-authorizations instead
 * recover the original request id and sequence id by splitting the earlier invoice at an
 * underscore. In those constructors the split must run before SetCommonProperties, because the
 * sequence id it yields becomes InvoiceNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models
{
    [XmlRoot("POSRequest")]
    public class FreedomPayRequest : FreedomPayXmlBase
    {
        /// <summary>
        /// Token type sent when the request carries no payment token; when a token is present, the
        /// type is left empty.
        /// </summary>
        private const string DefaultTokenType = "6";
        private const string MiddlewareName = "OnSitePayments";
        /// <summary>
        /// Matches an invoice containing an underscore with at least one character on each side.
        /// The first group is greedy, so the split falls at the last underscore that still leaves a
        /// character after it.
        /// </summary>
        private static readonly string _regexPattern = string.Concat(@"^(.+)", Regex.Escape("_"), @"(.+)$");

        [XmlElement]
        public string SellingSystemMiddlewareName { get; set; } = MiddlewareName;

        /// <summary>
        /// Serialized inline as repeated elements with no wrapping list element. It stays empty
        /// unless PopulateLevel3Details adds basket items.
        /// </summary>
        [XmlElement]
        public List<FreedomPayItem> Items { get; set; } = new List<FreedomPayItem>();

        [XmlElement]
        public RequestType RequestType { get; set; }

        [XmlElement]
        public decimal ChargeAmount { get; set; }

        /// <summary>
        /// Null when there is no tip, so the element is left out. ChargeAmount already includes any
        /// tip.
        /// </summary>
        [XmlElement]
        public decimal? TipAmount { get; set; }

        [XmlElement]
        public YesNoFlag AllowPartial { get; set; }

        [XmlElement]
        public YesNoFlag EnableAVS { get; set; }

        [XmlElement]
        public string MerchantReferenceCode { get; set; }

        [XmlElement]
        public string InvoiceNumber { get; set; }

        [XmlElement]
        public string RequestId { get; set; }

        [XmlElement]
        public string StoreId { get; set; }

        [XmlElement]
        public string TerminalId { get; set; }

        [XmlElement]
        public string ClientEnvironment { get; set; }

        [XmlElement]
        public string ClerkId { get; set; }

        [XmlElement]
        public string CardNumber { get; set; }

        [XmlElement]
        public string TokenType { get; set; }

        [XmlElement]
        public string LaneId { get; set; }

        [XmlElement]
        public YesNoFlag UseDCC { get; set; }

        [XmlElement]
        public string SellingSystemMiddlewareVersion { get; set; }

        [XmlElement]
        public string SellingSystemName { get; set; }

        [XmlElement]
        public string SellingSystemVersion { get; set; }

        /// <summary>
        /// Not nullable, so it is written as 0 when no basket details are given.
        /// </summary>
        [XmlElement]
        public decimal TaxAmount { get; set; }

        [XmlElement("BillTo_FirstName")]
        public string BillingFirstName { get; set; }

        [XmlElement("BillTo_LastName")]
        public string BillingLastName { get; set; }

        [XmlElement("BillTo_Street1")]
        public string BillingStreet1 { get; set; }

        [XmlElement("BillTo_Street2")]
        public string BillingStreet2 { get; set; }

        [XmlElement("BillTo_City")]
        public string BillingCity { get; set; }

        [XmlElement("BillTo_State")]
        public string BillingState { get; set; }

        [XmlElement("BillTo_PostalCode")]
        public string BillingPostalCode { get; set; }

        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public FreedomPayRequest() { }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, SaleRequest opsRequest, string sequenceId)
        {
            // In a sale the charge is the amount plus the tip: 10.00 and 2.00 give ChargeAmount
            // 12.00 and TipAmount 2.00, while PopulateLevel2Details works out tax on the 10.00
            // alone.
            RequestType = RequestType.Sale;
            MerchantReferenceCode = opsRequest.Reference;
            ChargeAmount = (decimal)opsRequest.TransactionAmount + (decimal)opsRequest.TipAmount;
            SetTipAmount(opsRequest.TipAmount);
            AllowPartial = paymentConfig.AllowPartialApprovals ? YesNoFlag.Yes : YesNoFlag.No;
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetClerkId(opsRequest.OperatorName);
            SetEnableAvsFlag(config, opsRequest.CustomerBillingDetails);
            SetUseDccFlag(config);
            PopulateTokenDetails(opsRequest.PaymentToken);
            PopulateLevel2Details(opsRequest.TransactionBasketDetails, (decimal)opsRequest.TransactionAmount);
            PopulateLevel3Details(opsRequest.TransactionBasketDetails);
            PopulateBillingDetails(opsRequest.CustomerBillingDetails);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, SaleReversalRequest opsRequest)
        {
            // To void a sale, the original invoice supplies both the request id to cancel and the
            // sequence id reused as InvoiceNumber. Extraction therefore has to come before
            // SetCommonProperties.
            RequestType = RequestType.Void;
            SetClerkId(opsRequest.OperatorName);
            RequestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out var sequenceId);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            MerchantReferenceCode = opsRequest.Reference;
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, AuthorizationRequest opsRequest, string sequenceId)
        {
            // Authorization mirrors the sale constructor, except that no tip is added to the
            // charge.
            RequestType = RequestType.Auth;
            MerchantReferenceCode = opsRequest.Reference;
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            AllowPartial = paymentConfig.AllowPartialApprovals ? YesNoFlag.Yes : YesNoFlag.No;
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetClerkId(opsRequest.OperatorName);
            SetEnableAvsFlag(config, opsRequest.CustomerBillingDetails);
            SetUseDccFlag(config);
            PopulateTokenDetails(opsRequest.PaymentToken);
            PopulateLevel2Details(opsRequest.TransactionBasketDetails, (decimal)opsRequest.TransactionAmount);
            PopulateLevel3Details(opsRequest.TransactionBasketDetails);
            PopulateBillingDetails(opsRequest.CustomerBillingDetails);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, AuthorizationReversalRequest opsRequest)
        {
            // Voids of authorizations, captures and refunds below are built the same way as the
            // sale void.
            RequestType = RequestType.Void;
            SetClerkId(opsRequest.OperatorName);
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            MerchantReferenceCode = opsRequest.Reference;
            RequestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out var sequenceId);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, AuthorizationReAuthRequest opsRequest)
        {
            // Re-authorization sends an Auth against the original request id taken from the
            // invoice. Unlike a first authorization, it sets no AVS, DCC or billing fields.
            RequestType = RequestType.Auth;
            MerchantReferenceCode = opsRequest.Reference;
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            AllowPartial = paymentConfig.AllowPartialApprovals ? YesNoFlag.Yes : YesNoFlag.No;
            SetClerkId(opsRequest.OperatorName);
            RequestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out var sequenceId);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            PopulateTokenDetails(opsRequest.PaymentToken);
            PopulateLevel2Details(opsRequest.TransactionBasketDetails, (decimal)opsRequest.TransactionAmount);
            PopulateLevel3Details(opsRequest.TransactionBasketDetails);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, AuthorizationCaptureRequest opsRequest, string overrideRequestId = null)
        {
            RequestType = RequestType.Capture;
            MerchantReferenceCode = opsRequest.Reference;

            // The sequence id always comes from the invoice, even when overrideRequestId replaces
            // the request id. A malformed invoice throws here, before the override is looked at.
            string requestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out string sequenceId);

            if (overrideRequestId != null)
            {
                requestId = overrideRequestId;
            }

            // The tip is added to the capture amount as in a sale, but tax is worked out on the
            // amount without the tip.
            ChargeAmount = (decimal)opsRequest.TransactionAmount + (decimal)opsRequest.TipAmount;
            SetTipAmount(opsRequest.TipAmount);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetClerkId(opsRequest.OperatorName);
            RequestId = requestId;
            PopulateLevel2Details(opsRequest.TransactionBasketDetails, (decimal)opsRequest.TransactionAmount);
            PopulateLevel3Details(opsRequest.TransactionBasketDetails);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, AuthorizationCaptureReversalRequest opsRequest)
        {
            RequestType = RequestType.Void;
            SetClerkId(opsRequest.OperatorName);
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            MerchantReferenceCode = opsRequest.Reference;
            RequestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out var sequenceId);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, RefundRequest opsRequest, string sequenceId)
        {
            // A refund sends the token when one is given but carries no basket, tax, AVS or
            // billing data, so TaxAmount stays 0.
            RequestType = RequestType.Refund;
            SetClerkId(opsRequest.OperatorName);
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            MerchantReferenceCode = opsRequest.Reference;
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            PopulateTokenDetails(opsRequest.PaymentToken);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, RefundReversalRequest opsRequest)
        {
            RequestType = RequestType.Void;
            SetClerkId(opsRequest.OperatorName);
            ChargeAmount = (decimal)opsRequest.TransactionAmount;
            MerchantReferenceCode = opsRequest.Reference;
            RequestId = ExtractInvoiceDetailsFromAuthInvoice(opsRequest.Invoice, out var sequenceId);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
            SetLaneId(config);
        }

        public FreedomPayRequest(FreedomPayConfiguration config, CommonConfiguration commonConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, TransactionInquiryRequest opsRequest, string sequenceId)
        {
            // A status inquiry passes the whole invoice through as RequestId without splitting it,
            // so no underscore is required here.
            RequestType = RequestType.GetReplayStatus;
            RequestId = opsRequest.Invoice;
            SetClerkId(opsRequest.OperatorName);
            SetCommonProperties(commonConfig, config, paymentConfig, serviceInfo, sequenceId);
        }

        /// <summary>
        /// An abort request sets only the type and the lane id. Store, terminal and invoice fields
        /// stay null and are not written.
        /// </summary>
        public FreedomPayRequest(FreedomPayConfiguration config)
        {
            RequestType = RequestType.Abort;
            SetLaneId(config);
        }

        internal void PopulateTokenDetails(string paymentToken)
        {
            // With a token, the token goes into CardNumber and TokenType is empty; without one,
            // CardNumber is empty and TokenType takes the default. Both fields are always set, so
            // empty elements are still written.
            CardNumber = string.IsNullOrWhiteSpace(paymentToken) ? string.Empty : paymentToken;
            TokenType = string.IsNullOrWhiteSpace(paymentToken) ? DefaultTokenType : string.Empty;
        }

        internal void PopulateBillingDetails(CustomerBillingDetails customerBillingDetails)
        {
            // Missing billing details leave every billing field null. Blank fields are turned into
            // null one by one, so only the supplied parts of the address are written.
            if (customerBillingDetails == null)
                return;

            BillingFirstName = !string.IsNullOrWhiteSpace(customerBillingDetails.FirstName)
                ? customerBillingDetails.FirstName
                : null;

            BillingLastName = !string.IsNullOrWhiteSpace(customerBillingDetails.LastName)
                ? customerBillingDetails.LastName
                : null;

            BillingStreet1 = !string.IsNullOrWhiteSpace(customerBillingDetails.AddressLineOne)
                ? customerBillingDetails.AddressLineOne
                : null;

            BillingStreet2 = !string.IsNullOrWhiteSpace(customerBillingDetails.AddressLineTwo)
                ? customerBillingDetails.AddressLineTwo
                : null;

            BillingCity = !string.IsNullOrWhiteSpace(customerBillingDetails.AddressCity)
                ? customerBillingDetails.AddressCity
                : null;

            BillingState = !string.IsNullOrWhiteSpace(customerBillingDetails.AddressState)
                ? customerBillingDetails.AddressState
                : null;

            BillingPostalCode = !string.IsNullOrWhiteSpace(customerBillingDetails.PostalCode)
                ? customerBillingDetails.PostalCode
                : null;
        }

        internal void PopulateLevel2Details(TransactionBasketDetails transactionBasketDetails, decimal amountExcludingTip)
        {
            // Without basket details, TaxAmount keeps its default of 0.
            if (transactionBasketDetails == null)
                return;

            TaxAmount = transactionBasketDetails.CalculateTax(amountExcludingTip);
        }

        internal void PopulateLevel3Details(TransactionBasketDetails transactionBasketDetails)
        {
            // Adds one item element per basket item, in basket order; a missing or empty basket
            // adds nothing.
            if (transactionBasketDetails == null || !transactionBasketDetails.TransactionItems.Any())
                return;

            foreach (var item in transactionBasketDetails.TransactionItems)
            {
                Items.Add(new FreedomPayItem(item));
            }
        }

        internal void SetEnableAvsFlag(FreedomPayConfiguration config, CustomerBillingDetails customerBillingDetails)
        {
            // AVS is requested only when billing details are present and the configuration enables
            // it; if either is missing, the flag is No.
            EnableAVS = customerBillingDetails != null && config.EnableAvs ? YesNoFlag.Yes : YesNoFlag.No;
        }

        internal void SetUseDccFlag(FreedomPayConfiguration config)
        {
            UseDCC = config.EnableDcc ? YesNoFlag.Yes : YesNoFlag.No;
        }

        internal void SetLaneId(FreedomPayConfiguration config)
        {
            // Only a USB device link sets a lane id. Other link types leave it null, so the
            // element is omitted.
            if (config.FccConfiguration.FccClient.DeviceCommunicationType ==
                FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Usb)
                LaneId = "1";
        }

        /// <summary>
        /// Copies the store, terminal, POS client and service version details and uses the sequence
        /// id as InvoiceNumber. Every constructor except the abort one calls it.
        /// </summary>
        private void SetCommonProperties(CommonConfiguration commonConfig, FreedomPayConfiguration freedomPayConfig, PaymentConfiguration paymentConfig, ServiceInfo serviceInfo, string sequenceId)
        {
            StoreId = freedomPayConfig.StoreId;
            TerminalId = paymentConfig.TerminalId;
            SellingSystemMiddlewareVersion = serviceInfo.Version;
            SellingSystemName = commonConfig.PosClientName;
            SellingSystemVersion = commonConfig.PosClientVersion;
            // Prefixes the service version with a fixed label and a space, so version 2.3 ends the
            // value with 2.3.
            ClientEnvironment = $"OnSitePayments {serviceInfo.Version}";
            InvoiceNumber = sequenceId;
        }

        internal void SetClerkId(string operatorName)
        {
            // A blank operator name gives an empty ClerkId, which is still written as an empty
            // element.
            if (string.IsNullOrWhiteSpace(operatorName))
            {
                ClerkId = string.Empty;
                return;
            }

            // Names longer than 16 characters keep their first 16, so a 20-character name loses
            // its last 4.
            ClerkId = operatorName.Length > 16
                ? operatorName.Substring(0, 16)
                : operatorName;
        }

        internal void SetTipAmount(DecimalValue tipAmount)
        {
            // A zero tip is sent as no tip at all: TipAmount becomes null and its element is left
            // out.
            TipAmount = tipAmount == (DecimalValue)decimal.Zero ? null : (decimal?)tipAmount;
        }

        internal static string ExtractInvoiceDetailsFromAuthInvoice(string invoice, out string originalSequenceId)
        {
            // For example, abc_def_ghi gives request id abc_def and sequence id ghi, because the
            // first group takes as much as it can.
            var match = Regex.Match(invoice, _regexPattern);
            if (!match.Success)
                throw GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustMatchRegex(nameof(invoice), _regexPattern));

            originalSequenceId = match.Groups[2].Value;
            return match.Groups[1].Value;
        }
    }
}
