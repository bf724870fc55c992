using System;

using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using Norrotix.OnSitePayments.Providers.Gps.Models;

namespace Norrotix.OnSitePayments.Providers.Gps.Extensions;

/// <summary>
/// An extension class to hold useful methods in creating common providers responses
/// </summary>
public static class GpsGiftCardResponseExtensions
{
   #region svc wrapper to OSP response converstion methods

   /// <summary>
   /// Converts gps to an osp activate response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static ActivateResponse ToActivateResponse(this GpsSvcActivateResponse gpsResponse)
   {
      var ospResponse = new ActivateResponse
      {
         Result  = gpsResponse.GetApprovalResult(),
         Balance = gpsResponse.Balance ?? (DecimalValue)null,
      };

      // Errors are added only on a decline, so an approved response always has an empty error list
      // that this method leaves untouched.
      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps status to an ospResponse status
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>An approval result</returns>
   internal static ApprovalResult GetApprovalResult(this GpsSvcActivateResponse gpsResponse)
   {
      // Only a status of "OK", in any letter case, counts as approved; any other text, such as an
      // empty status, is declined. A null Status throws here, because Equals is called on the
      // value itself.
      if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
      {
         return ApprovalResult.Declined;
      }

      return ApprovalResult.Approved;
   }

   /// <summary>
   /// Converts a GPS response error code and response to a single error response string
   /// </summary>
   /// <param name="gpsResponse">rhe gps response</param>
   /// <returns>The errorcode and error message</returns>
   internal static string GetErrorMessage(this GpsSvcActivateResponse gpsResponse)
   {
      // Plain concatenation turns a null code or message into an empty string, so the result
      // always holds the ": " separator. For example, code "E12" and message "Card inactive" give
      // "E12: Card inactive".
      return gpsResponse.ErrorCode + ": " + gpsResponse.ErrorMessage;
   }

   /// <summary>
   /// Converts gps to an osp balance inquiry response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static BalanceInquiryResponse ToBalanceInquiryResponse(this GpsSvcBalanceInquiryResponse gpsResponse)
   {
      BalanceInquiryResponse ospResponse = new BalanceInquiryResponse
                                           {
                                              Result  = gpsResponse.GetApprovalResult(),
                                              Balance = gpsResponse.Balance ?? (DecimalValue)null,
                                           };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps status to an ospResponse status
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>An approval result</returns>
   internal static ApprovalResult GetApprovalResult(this GpsSvcBalanceInquiryResponse gpsResponse)
   {
      // The status rule for balance inquiries matches every other reply type here, so a change to
      // what counts as approved has to be made in each GetApprovalResult overload to keep them the
      // same.
      if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
      {
         return ApprovalResult.Declined;
      }

      return ApprovalResult.Approved;
   }

   /// <summary>
   /// Converts a GPS response error code and response to a single error response string
   /// </summary>
   /// <param name="gpsResponse">rhe gps response</param>
   /// <returns>The errorcode and error message</returns>
   internal static string GetErrorMessage(this GpsSvcBalanceInquiryResponse gpsResponse)
   {
      return gpsResponse.ErrorCode + ": " + gpsResponse.ErrorMessage;
   }

   /// <summary>
   /// Converts gps to an osp sale response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static SaleResponse ToSaleResponse(this GpsSvcCaptureResponse gpsResponse)
   {
      SaleResponse ospResponse = new SaleResponse
                                 {
                                    Result   = gpsResponse.GetApprovalResult(),
                                    ApprovedAmount = gpsResponse.CapturedAmount ?? (DecimalValue)null,
                                    Balance  = gpsResponse.Balance ?? (DecimalValue)null,
                                    ProviderTransactionDetails = string.IsNullOrWhiteSpace(gpsResponse.PaymentReference)
                                                            ? null
                                                            : new ProviderTransactionDetails {PaymentReference = gpsResponse.PaymentReference},
                                 };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps status to an ospResponse status
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>An approval result</returns>
   internal static ApprovalResult GetApprovalResult(this GpsSvcCaptureResponse gpsResponse)
   {
      if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
      {
         return ApprovalResult.Declined;
      }

      return ApprovalResult.Approved;
   }

   /// <summary>
   /// Converts a GPS response error code and response to a single error response string
   /// </summary>
   /// <param name="gpsResponse">rhe gps response</param>
   /// <returns>The errorcode and error message</returns>
   internal static string GetErrorMessage(this GpsSvcCaptureResponse gpsResponse)
   {
      return gpsResponse.ErrorCode + ": " + gpsResponse.ErrorMessage;
   }

   /// <summary>
   /// Converts gps to an osp refundReversal response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static RefundReversalResponse ToRefundReversalResponse(this GpsSvcCaptureResponse gpsResponse)
   {
      // A refund reversal is built from a capture reply, so approval and error text follow the
      // capture rules. Only the balance is kept; the captured amount and payment reference are
      // dropped.
      RefundReversalResponse ospResponse = new RefundReversalResponse
      {
         Result = gpsResponse.GetApprovalResult(),
         Balance = gpsResponse.Balance ?? (DecimalValue)null,
      };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps to an osp reload response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static ReloadResponse ToReloadResponse(this GpsSvcReloadResponse gpsResponse)
   {
      var ospResponse = new ReloadResponse
                        {
                           Result   = gpsResponse.GetApprovalResult(),
                           Balance  = gpsResponse.Balance ?? (DecimalValue)null,
                        };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps status to an ospResponse status
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>An approval result</returns>
   internal static ApprovalResult GetApprovalResult(this GpsSvcReloadResponse gpsResponse)
   {
      // Reload, sale reversal and refund results from a reload reply all rely on this check, so
      // changing it affects all three.
      if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
      {
         return ApprovalResult.Declined;
      }

      return ApprovalResult.Approved;
   }

   /// <summary>
   /// Converts a GPS response error code and response to a single error response string
   /// </summary>
   /// <param name="gpsResponse">rhe gps response</param>
   /// <returns>The errorcode and error message</returns>
   internal static string GetErrorMessage(this GpsSvcReloadResponse gpsResponse)
   {
      return gpsResponse.ErrorCode + ": " + gpsResponse.ErrorMessage;
   }

   /// <summary>
   /// Converts gps to an osp saleReversal response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static SaleReversalResponse ToSaleReversalResponse(this GpsSvcReloadResponse gpsResponse)
   {
      // A sale reversal can come from a reload reply. This mapping and the one from the sale
      // reversal reply below give the same result fields, so both paths look alike to callers.
      var ospResponse = new SaleReversalResponse
                        {
                           Result   = gpsResponse.GetApprovalResult(),
                           Balance  = gpsResponse.Balance ?? (DecimalValue)null,
                        };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps to an osp refund response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static RefundResponse ToRefundResponse(this GpsSvcReloadResponse gpsResponse)
   {
      // A refund is built from a reload reply, which reuses the reload approval check and error
      // format. No transaction reference is carried over.
      var ospResponse = new RefundResponse
                        {
                           Result   = gpsResponse.GetApprovalResult(),
                           Balance  = gpsResponse.Balance ?? (DecimalValue)null,
                        };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps to an osp saleReversal response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static SaleReversalResponse ToSaleReversalResponse(this GpsSvcSaleReversalResponse gpsResponse)
   {
      SaleReversalResponse ospResponse = new SaleReversalResponse
      {
         Result = gpsResponse.GetApprovalResult(),
         Balance = gpsResponse.Balance ?? (DecimalValue)null,
      };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }

   /// <summary>
   /// Converts gps status to an ospResponse status
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>An approval result</returns>
   internal static ApprovalResult GetApprovalResult(this GpsSvcSaleReversalResponse gpsResponse)
   {
      // Both the sale reversal and refund results built from a sale reversal reply depend on this
      // check.
      if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
      {
         return ApprovalResult.Declined;
      }

      return ApprovalResult.Approved;
   }

   /// <summary>
   /// Converts a GPS response error code and response to a single error response string
   /// </summary>
   /// <param name="gpsResponse">rhe gps response</param>
   /// <returns>The errorcode and error message</returns>
   internal static string GetErrorMessage(this GpsSvcSaleReversalResponse gpsResponse)
   {
      return gpsResponse.ErrorCode + ": " + gpsResponse.ErrorMessage;
   }

   /// <summary>
   /// Converts gps to an osp refund response
   /// </summary>
   /// <param name="gpsResponse">the gps response</param>
   /// <returns>the osp response</returns>
   public static RefundResponse ToRefundResponse(this GpsSvcSaleReversalResponse gpsResponse)
   {
      // This overload maps a sale reversal reply into a refund response, using the sale reversal
      // rules for status and error text.
      RefundResponse ospResponse = new RefundResponse
      {
         Result = gpsResponse.GetApprovalResult(),
         Balance = gpsResponse.Balance ?? (DecimalValue)null,
      };

      if (ospResponse.Result == ApprovalResult.Declined)
      {
         ospResponse.Errors.Add(gpsResponse.GetErrorMessage());
      }

      return ospResponse;
   }
   #endregion svc wrapper to OSP response converstion methods
}
