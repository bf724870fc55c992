/*
 * Builds one line item of the XML request from a basket item, trimming text to fixed lengths and
 * turning prices, tax and discount figures into element values. Its elements are written in their
 * own namespace, held in a constant, so they differ from the unqualified request elements around
 * them. Optional amounts are left null when they would be zero or unused, and the serializer then
 * leaves those elements out.
 */
using System;
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models
{
    [XmlRoot("Item")]
    public class FreedomPayItem : FreedomPayXmlBase
    {
        private const string FreewayNamespace = "http://freeway.freedompay.com/";

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer, which creates the object first and
        /// then fills its properties when reading XML.
        /// </summary>
        public FreedomPayItem() { }

        public FreedomPayItem(TransactionBasketItem transactionBasketItem)
        {
            // Refund items are marked R and all others S, so one request can mix both kinds of
            // line.
            SaleCode = transactionBasketItem.IsRefund
                ? Level3SaleCode.R
                : Level3SaleCode.S;
            // The product code keeps at most its first 15 characters: a 20-character code is cut
            // to 15, and a 6-character code is kept whole.
            ProductCode = transactionBasketItem.ProductCode.Substring(0, Math.Min(15, transactionBasketItem.ProductCode.Length));
            // The name is cut to 35 characters and the description below to 40. Blank or
            // whitespace-only text becomes null, so its element is left out.
            ProductName = !string.IsNullOrWhiteSpace(transactionBasketItem.Name)
                ? transactionBasketItem.Name.Substring(0, Math.Min(35, transactionBasketItem.Name.Length))
                : null;
            ProductDescription = !string.IsNullOrWhiteSpace(transactionBasketItem.Description)
                ? transactionBasketItem.Description.Substring(0, Math.Min(40, transactionBasketItem.Description.Length))
                : null;
            Quantity = (decimal)transactionBasketItem.Quantity;
            UnitOfMeasure = Level3UnitOfMeasureCode.MapUnitOfMeasure(transactionBasketItem.UnitOfMeasureAbbreviation);
            var taxAmount = transactionBasketItem.ItemTaxTotal();
            // A zero tax total is stored as null so no taxAmount element is written, while a total
            // such as 1.50 is written as is.
            TaxAmount = taxAmount == decimal.Zero ? null : taxAmount;
            TotalAmount = (decimal)transactionBasketItem.TotalPriceAfterDiscounts;
            var discountAmount = transactionBasketItem.DiscountAmount();
            DiscountAmount = discountAmount == decimal.Zero ? null : discountAmount;
            // Yes only when the item has inclusive tax and no exclusive tax, so an item carrying
            // both kinds reports No.
            TaxIncludedFlag = transactionBasketItem.HasInclusiveTax() && !transactionBasketItem.HasExclusiveTax()
                ? YesNoFlag.Yes
                : YesNoFlag.No;
            DiscountFlag = transactionBasketItem.HasDiscount() ? YesNoFlag.Yes : YesNoFlag.No;
            UnitPrice = transactionBasketItem.UnitPriceAfterDiscounts();

            // Original pre-discount prices are set only for discounted items. Otherwise they stay
            // null and are not written, and the discounted UnitPrice and TotalAmount are the only
            // prices sent.
            if (transactionBasketItem.HasDiscount())
            {
                OrigTotalAmount = transactionBasketItem.TotalPriceBeforeDiscounts;
                OrigUnitPrice = transactionBasketItem.UnitPriceBeforeDiscounts();
            }
        }

        [XmlElement("discountAmount", Namespace = FreewayNamespace)]
        public decimal? DiscountAmount { get; set; }

        [XmlElement("discountFlag", Namespace = FreewayNamespace)]
        public YesNoFlag DiscountFlag { get; set; }

        [XmlElement("taxIncludedFlag", Namespace = FreewayNamespace)]
        public YesNoFlag TaxIncludedFlag { get; set; }

        [XmlElement("productCode", Namespace = FreewayNamespace)]
        public string ProductCode { get; set; }

        [XmlElement("productName", Namespace = FreewayNamespace)]
        public string ProductName { get; set; }

        [XmlElement("productDescription", Namespace = FreewayNamespace)]
        public string ProductDescription { get; set; }

        [XmlElement("unitPrice", Namespace = FreewayNamespace)]
        public decimal UnitPrice { get; set; }

        [XmlElement("quantity", Namespace = FreewayNamespace)]
        public decimal Quantity { get; set; }

        [XmlElement("totalAmount", Namespace = FreewayNamespace)]
        public decimal TotalAmount { get; set; }

        [XmlElement("taxAmount", Namespace = FreewayNamespace)]
        public decimal? TaxAmount { get; set; }

        [XmlElement("unitOfMeasure", Namespace = FreewayNamespace)]
        public string UnitOfMeasure { get; set; }

        [XmlElement("saleCode", Namespace = FreewayNamespace)]
        public Level3SaleCode SaleCode { get; set; }

        [XmlElement("origUnitPrice", Namespace = FreewayNamespace)]
        public decimal? OrigUnitPrice { get; set; }

        [XmlElement("origTotalAmount", Namespace = FreewayNamespace)]
        public decimal? OrigTotalAmount { get; set; }
    }
}
