namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
	using System;
	using System.Linq;
	using Duende.IdentityModel.Client;
	using Norrotix.OnSitePayments.Contracts.Payment;
	using Norrotix.OnSitePayments.Contracts.Configuration;
	using Norrotix.OnSitePayments.Common.Models;
	using Google.Protobuf;
	using Grpc.Core;
	using global::System.Text.RegularExpressions;
	using System.Text.Json;
	using System.Text.Json.Serialization;
	using System.Net.Http;
	
	/// <summary>
	/// Payload for transmitting data to gps-store for a successful (approved/processed) payment.
	/// </summary>
	/// <param name="AuthAmount">
	/// The approved amount
	/// </param>
	/// <param name="CardExpireDate">
	/// Client credit card expire date. MMYY
	/// </param>
	/// <param name="CardType">
	/// "First 3 letters of card scheme - AMX,VIS, MAS"
	/// </param>
	/// <param name="DeviceTxnType">
	/// """Off API"", ""Off POS""
	/// 
	/// Payment types EMV_CONTACT = GPS EMV_CONTACT   ""off POS""
	/// EMV_CONTACTLESS = GPS EMV_CONTACTLESS   ""off POS""
	/// MAGNETIC = GPS MAGNETIC   ""off POS""
	/// SWIPE = GPS SWIPE    ""off POS""
	/// WIRELESS_CONTACTLESS = GPS WIRELESS CONTACTLESS   ""off POS""
	/// NONE `= For Token payments, Open Banking,Voucher or tokenization only; while Elavon used only by Tokenization.   ""Off API"""
	/// </param>
	/// <param name="GatewayTxnReference">
	/// The GatewayTxnReference is Gateway Merchant Reference received in device response – transaction reference in case of ACVM
	/// </param>
	/// <param name="MaskedPan">
	/// 5 number from the beginning and the last 4. For EMV debit payments, send track 2 data masked.
	/// </param>
	/// <param name="MerchantId">
	/// 0000 GPS Payment Merchant ID check for Mystery shopping (0111) properties
	/// </param>
	/// <param name="PaymentStatus">
	/// """SETTLED""`` for most payments and `""""CONFIRMED""""` for only token payment.
	/// </param>
	/// <param name="PaymentTime">
	/// The date and time. Empty if failed `yyyy-mm-ddThh:mm:ss.fff`
	/// </param>
	/// <param name="PaymentMethod">
	/// CCD = Credit Card, SVC = Stored Value Card, DCD = Debit Card Stored Value Card` is for cash payments
	/// </param>
	/// <param name="ReceiptTxnReference">
	/// The unique identifier for this order for the merchant, consists of 4 blocks of 4 digits length, separated by '-'.
	/// </param>
	/// <param name="TerminalId">
	/// OperatorId or OperatorName normally
	/// </param>
	/// <param name="Token">
	/// Token generated from gateway. For EMV debit, send the track 2 data unmasked. For EMV payments, Token is EMV_CONTACT=EMV Chip EMV_CONTACTLESS=EMV NFC  Normally it's Card Token else send empty string ""
	/// </param>
	/// <param name="DevicePaymentResult">
	///   mandatory if it's empty string ""``.  For comtroller-EMV, may need to send the msr "All Clear", not sure about this.
	/// </param>
	/// <param name="ApprovalCode">
	/// The receipt AuthCode - ""EMVAuthNum"" on the receipt
	/// </param>
	/// <param name="CaptureAmount">
	/// AuthAmount for all transaction except ""Partial Reversal""
	/// <para>
	/// 0 for ""Void"" or ""Full Reversal"" txions
	/// </para>
	/// <para>
	/// captureAmount for ""Partial Reversal""
	/// </para>
	/// </param>
	/// <param name="ClientTxnReference">
	/// Reference sent in payment request
	/// </param>
	/// <param name="CustomerId">
	/// customer id
	/// </param>
	/// <param name="DccUsed">
	/// True if DCC used, automatically false for tokenization
	/// </param>
	/// <param name="InstrumentId">
	/// <para>
	/// serial number
	/// </para>
	/// XQHQSQC113
	/// </param>
	/// <param name="OrderId">
	/// 4206-0010-1741-3441 PENDING`return `TransactionReference` received while Authorization, populated at the time of Partial Reversal, Void, Capture. Keep any random string for tokenization sale operations.
	/// </param>
	/// <param name="EWalletType">
	/// Empty unless applepay or google pay`. Return "APPLE_PAY" if Wallet.ApplePay or "GOOGLE_PAY" if Wallet.GooglePay
	/// </param>
	/// <param name="Recurring">
	/// False for many situations - Tokenization scenario, GPL clubs PAY-AS-YOU-GO mandatory order id created from the park and paying via mobile application or Robotic Dispenser
	/// </param>
	/// <param name="PaymentIndex">
	/// <para>
	/// 0 for Payment ID and 
	/// </para>
	/// <para>
	/// 0 for Payment ID
	/// </para>
	/// </param>
	/// <param name="OfflineAuthId">
	/// offlineAuthId or AuthorizationId for Token Capture/reversal
	/// </param>
	/// <param name="AuthorisationData">
	/// If the AuthorisationData is empty, udf10 = PAN, else udf10 = AuthorisationData
	/// </param>
	public record GpsStoreExternalTransactionRequest(decimal AuthAmount, string CardExpireDate, string CardType, string DeviceTxnType, string GatewayTxnReference, string MaskedPan, int MerchantId, string PaymentStatus, string PaymentTime, string PaymentMethod, string ReceiptTxnReference, string TerminalId, string Token, string DevicePaymentResult, string ApprovalCode, decimal? CaptureAmount, string ClientTxnReference, string CustomerId, bool DccUsed, string InstrumentId, string OrderId, string EWalletType, bool Recurring, long PaymentIndex, string OfflineAuthId, string AuthorisationData)
	{
		/// <summary>
		/// The approved amount
		/// </summary>
		[JsonPropertyName("authAmount")]
		public decimal AuthAmount { get; init; } = AuthAmount;

		/// <summary>
		/// Client credit card expire date. MMYY
		/// </summary>
		[JsonPropertyName("cardExpireDate")]
		public string CardExpireDate { get; init; } = CardExpireDate;

		/// <summary>
		/// "First 3 letters of card scheme - AMX,VIS, MAS"
		/// </summary>
		[JsonPropertyName("cardType")]
		public string CardType { get; init; } = CardType;

		/// <summary>
		/// "Off API"", ""Off POS""
		/// 
		/// Payment types EMV_CONTACT = GPS EMV_CONTACT   ""off POS""
		/// EMV_CONTACTLESS = GPS EMV_CONTACTLESS   ""off POS""
		/// MAGNETIC = GPS MAGNETIC   ""off POS""
		/// SWIPE = GPS SWIPE    ""off POS""
		/// WIRELESS_CONTACTLESS = GPS WIRELESS CONTACTLESS   ""off POS""
		/// NONE `= For Token payments, Open Banking,Voucher or tokenization only; while Elavon used only by Tokenization.   ""Off API"""
		/// </summary>
		[JsonPropertyName("deviceTxnType")]
		public string DeviceTxnType { get; init; } = DeviceTxnType;

		/// <summary>
		/// The GatewayTxnReference is Gateway Merchant Reference received in device response – transaction reference in case of ACVM
		/// </summary>
		[JsonPropertyName("gatewayTxnReference")]
		public string GatewayTxnReference { get; init; } = GatewayTxnReference;

		/// <summary>
		/// 5 number from the beginning and the last 4. For EMV debit payments, send track 2 data masked.
		/// </summary>
		[JsonPropertyName("maskedPan")]
		public string MaskedPan { get; init; } = MaskedPan;

		/// <summary>
		/// 0000 GPS Payment Merchant ID check for Mystery shopping (0111) properties
		/// </summary>
		[JsonPropertyName("merchantId")]
		public int MerchantId { get; init; } = MerchantId;

		/// <summary>
		/// """SETTLED""`` for most payments and `""""CONFIRMED""""` for only token payment.
		/// </summary>
		[JsonPropertyName("paymentStatus")]
		public string PaymentStatus { get; init; } = PaymentStatus;

		/// <summary>
		/// The date and time. Empty if failed `yyyy-mm-ddThh:mm:ss.fff`
		/// </summary>
		[JsonPropertyName("paymentTime")]
		public string PaymentTime { get; init; } = PaymentTime;

		/// <summary>
		/// CCD = Credit Card, SVC = Stored Value Card, DCD = Debit Card Stored Value Card` is for cash payments
		/// </summary>
		[JsonPropertyName("paymentMethod")]
		public string PaymentMethod { get; init; } = PaymentMethod;

		/// <summary>
		/// The unique identifier for this order for the merchant, consists of 4 blocks of 4 digits length, separated by '-'.
		/// </summary>
		[JsonPropertyName("receiptTxnReference")]
		public string ReceiptTxnReference { get; init; } = ReceiptTxnReference;

		/// <summary>
		/// OperatorId or OperatorName normally
		/// </summary>
		[JsonPropertyName("terminalId")]
		public string TerminalId { get; init; } = TerminalId;

		/// <summary>
		/// Token generated from gateway. For EMV debit, send the track 2 data unmasked. For EMV payments, Token is EMV_CONTACT=EMV Chip EMV_CONTACTLESS=EMV NFC  Normally it's Card Token else send empty string ""
		/// </summary>
		[JsonPropertyName("token")]
		public string Token { get; init; } = Token;

		/// <summary>
		///   mandatory if it's empty string ""``.  For comtroller-EMV, may need to send the msr "All Clear", not sure about this.
		/// </summary>
		[JsonPropertyName("devicePaymentResult")]
		public string DevicePaymentResult { get; init; } = DevicePaymentResult;

		/// <summary>
		/// The receipt AuthCode - ""EMVAuthNum"" on the receipt
		/// </summary>
		[JsonPropertyName("approvalCode")]
		public string ApprovalCode { get; init; } = ApprovalCode;

		/// <summary>
		/// AuthAmount for all transaction except ""Partial Reversal""; omitted when not set
		/// </summary>
		[JsonPropertyName("captureAmount")]
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public decimal? CaptureAmount { get; init; } = CaptureAmount;

		/// <summary>
		/// Reference sent in payment request
		/// </summary>
		[JsonPropertyName("clientTxnReference")]
		public string ClientTxnReference { get; init; } = ClientTxnReference;

		/// <summary>
		/// customer id
		/// </summary>
		[JsonPropertyName("customerId")]
		public string CustomerId { get; init; } = CustomerId;

		/// <summary>
		/// True if DCC used, automatically false for tokenization
		/// </summary>
		[JsonPropertyName("dccUsed")]
		public bool DccUsed { get; init; } = DccUsed;

		/// <summary>
		/// <para>
		/// serial number
		/// </para>
		/// XQHQSQC113
		/// </summary>
		[JsonPropertyName("instrumentId")]
		public string InstrumentId { get; init; } = InstrumentId;

		/// <summary>
		/// 4206-0010-1741-3441 PENDING`return `TransactionReference` received while Authorization, populated at the time of Partial Reversal, Void, Capture. Keep any random string for tokenization sale operations.
		/// </summary>
		[JsonPropertyName("orderId")]
		public string OrderId { get; init; } = OrderId;

		/// <summary>
		/// Empty unless applepay or google pay`. Return "APPLE_PAY" if Wallet.ApplePay or "GOOGLE_PAY" if Wallet.GooglePay
		/// </summary>
		[JsonPropertyName("ewalletType")]
		public string EWalletType { get; init; } = EWalletType;

		/// <summary>
		/// False for many situations - Tokenization scenario, GPL clubs PAY-AS-YOU-GO mandatory order id created from the park and paying via mobile application or Robotic Dispenser
		/// </summary>
		[JsonPropertyName("recurring")]
		public bool Recurring { get; init; } = Recurring;

		/// <summary>
		/// 0 for Payment ID
		/// </summary>
		[JsonPropertyName("paymentIndex")]
		public long PaymentIndex { get; init; } = PaymentIndex;

		/// <summary>
		/// offlineAuthId or AuthorizationId for Token Capture/reversal
		/// </summary>
		[JsonPropertyName("offlineAuthId")]
		public string OfflineAuthId { get; init; } = OfflineAuthId;

		/// <summary>
		/// If the AuthorisationData is empty, udf10 = PAN, else udf10 = AuthorisationData
		/// </summary>
		[JsonPropertyName("authAdjustmentData")]
		public string AuthorisationData { get; init; } = AuthorisationData;

		public GpsStoreExternalTransactionRequest(GpsConfiguration gpsConfig, SaleRequest saleRequest, ProviderSaleResponse saleResponse, string? offlineAuthId = null)
			: this(
				  AuthAmount: (decimal)saleResponse.SaleResponse.ApprovedAmount,
				  CardExpireDate: GetExpiryDateYyMm(saleResponse.SaleResponse),
				  CardType: GetCardType(saleResponse.CardSchemeName ?? string.Empty),
				  DeviceTxnType: saleResponse.EntryMode ?? string.Empty,
				  GatewayTxnReference: saleResponse.TransactionReference ?? saleResponse.SaleResponse.Invoice,
				  MaskedPan: saleResponse.SaleResponse.CardNumber ?? string.Empty,
				  MerchantId: int.Parse(gpsConfig.GpsPaymentMerchantId),
				  PaymentStatus: "SETTLED",
				  PaymentTime: saleResponse.TransactionDateTime ?? string.Empty,
				  PaymentMethod: GetPaymentMethod(saleResponse.PaymentType ?? string.Empty),
				  ReceiptTxnReference: saleResponse.SaleResponse.SequenceId,
				  TerminalId: saleRequest.OperatorName,
				  Token: saleResponse.ProviderPaymentToken ?? saleResponse.SaleResponse.PaymentToken,
				  DevicePaymentResult: saleResponse.ProcessorResponseMessage ?? string.Empty,
				  ApprovalCode: saleResponse.SaleResponse.AuthCode,
				  CaptureAmount: (decimal)saleResponse.SaleResponse.ApprovedAmount,// "Currently not interested in Partial auth case"
				  ClientTxnReference: saleRequest.Reference,
				  CustomerId: saleRequest.GpsStoreApprovalDetails?.CustomerId ?? string.Empty,
				  DccUsed: saleResponse.DccUsed,
				  InstrumentId: "",
				  OrderId: "",
				  EWalletType: "NONE",
				  Recurring: false,
				  PaymentIndex: 0,
				  OfflineAuthId: string.IsNullOrWhiteSpace(offlineAuthId) ? "" : offlineAuthId!,
                  AuthorisationData: string.Empty)
		{
		}

        public GpsStoreExternalTransactionRequest(GpsConfiguration gpsConfig, AuthorizationRequest authRequest, ProviderAuthorizationResponse providerAuthResponse, string? offlineAuthId = null)
			: this(
				  AuthAmount: (decimal)providerAuthResponse.AuthorizationResponse.ApprovedAmount,
				  CardExpireDate: GetExpiryDateYyMm(providerAuthResponse.AuthorizationResponse),
				  CardType: GetCardType(providerAuthResponse.CardSchemeName ?? string.Empty),
				  DeviceTxnType: providerAuthResponse.EntryMode ?? string.Empty,
				  GatewayTxnReference: providerAuthResponse.TransactionReference ?? providerAuthResponse.AuthorizationResponse.Invoice,
				  MaskedPan: providerAuthResponse.AuthorizationResponse.CardNumber ?? string.Empty,
				  MerchantId: int.Parse(gpsConfig.GpsPaymentMerchantId),
				  PaymentStatus: "CONFIRMED",
				  PaymentTime: providerAuthResponse.TransactionDateTime ?? string.Empty,
				  PaymentMethod: GetPaymentMethod(providerAuthResponse.PaymentType ?? string.Empty),
				  ReceiptTxnReference: providerAuthResponse.AuthorizationResponse.SequenceId,
				  TerminalId: authRequest.OperatorName,
				  Token: providerAuthResponse.ProviderPaymentToken ?? providerAuthResponse.AuthorizationResponse.PaymentToken,
				  DevicePaymentResult: providerAuthResponse.ProcessorResponseMessage ?? string.Empty,
				  ApprovalCode: providerAuthResponse.AuthorizationResponse.AuthCode,
				  CaptureAmount: default, //! Auth won't require it
				  ClientTxnReference: authRequest.Reference,
				  CustomerId: authRequest.GpsStoreApprovalDetails?.CustomerId ?? string.Empty,
				  DccUsed: providerAuthResponse.DccUsed,
				  InstrumentId: "",
				  OrderId: "",
				  EWalletType: "NONE",
				  Recurring: false,
				  PaymentIndex: 0,
				  OfflineAuthId: string.IsNullOrWhiteSpace(offlineAuthId) ? "" : offlineAuthId!,
                  AuthorisationData: providerAuthResponse.AuthorizationData ?? string.Empty)
		{
		}

        public GpsStoreExternalTransactionRequest(GpsConfiguration gpsConfig, TransactionInquiryRequest request, ProviderTransactionInquiryResponse response)
			: this(
				  AuthAmount: (decimal)response.TransactionInquiryResponse.ApprovedAmount,
				  CardExpireDate: GetExpiryDateYyMm(response),
				  CardType: GetCardType(response.CardSchemeName ?? string.Empty),
				  DeviceTxnType: response.EntryMode ?? string.Empty,
				  GatewayTxnReference: response.TransactionReference ?? response.TransactionInquiryResponse.Invoice,
				  MaskedPan: response.AccountNumber ?? string.Empty,
				  MerchantId: int.Parse(gpsConfig.GpsPaymentMerchantId),
				  PaymentStatus: "SETTLED",
				  PaymentTime: response.TransactionDateTime ?? string.Empty,
				  PaymentMethod: GetPaymentMethod(response.PaymentType ?? string.Empty),
				  ReceiptTxnReference: response.TransactionInquiryResponse.SequenceId,
				  TerminalId: request.OperatorName,
				  Token: response.ProviderPaymentToken ?? response.TransactionInquiryResponse.PaymentToken,
				  DevicePaymentResult: response.ProcessorResponseMessage ?? string.Empty,
				  ApprovalCode: response.TransactionInquiryResponse.AuthCode,
				  CaptureAmount: (decimal)response.TransactionInquiryResponse.ApprovedAmount,// "Currently not interested in Partial auth case"
				  ClientTxnReference: request.OriginalReference,
				  CustomerId: request.GpsStoreApprovalDetails?.CustomerId ?? string.Empty,
				  DccUsed: response.DccUsed,
				  InstrumentId: "",
				  OrderId: "",
				  EWalletType: "NONE",
				  Recurring: false,
				  PaymentIndex: 0,
				  OfflineAuthId: "",
                  AuthorisationData: response.AuthorizationData ?? string.Empty)
		{
		}
		
		internal static string GetExpiryDateYyMm(SaleResponse saleResponse) => GetExpiryDateYyMmInternal(saleResponse.CardExpiryYear, saleResponse.CardExpiryMonth);

		internal static string GetExpiryDateYyMm(AuthorizationResponse authorizationResponse) => GetExpiryDateYyMmInternal(authorizationResponse.CardExpiryYear, authorizationResponse.CardExpiryMonth);
		
		internal static string GetExpiryDateYyMm(ProviderTransactionInquiryResponse response) => GetExpiryDateYyMmInternal(response.CardExpiryYear, response.CardExpiryMonth);

		private static string GetExpiryDateYyMmInternal(string? cardExpiryYear, string? cardExpiryMonth)
		{
			if (cardExpiryYear is not null && cardExpiryYear.Length >= 2)
			{
				var yearLastDigit = cardExpiryYear[^2..];
				var paddedMonth = cardExpiryMonth ?? "";
				if (paddedMonth.Length == 1)
                {
					paddedMonth = $"0{paddedMonth}";
                }
                return $"{yearLastDigit}{paddedMonth}";
			}

			return string.Empty;
		}

		internal static string GetPaymentMethod(string paymentType)
		{
			return paymentType?.ToLower() switch
			{
				"credit" or "credit card" or "token" => "CCD",
				"sv" => "SVC",
				_ => string.Empty,
			};
		}

		internal static string GetCardType(string cardSchemeName) => !string.IsNullOrEmpty(cardSchemeName) && cardSchemeName.Length >= 3 ? cardSchemeName[..3] : string.Empty;
    }
}
