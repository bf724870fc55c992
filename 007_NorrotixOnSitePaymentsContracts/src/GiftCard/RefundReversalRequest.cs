/*
 * Models a protobuf request message for reversing a gift card refund, with four optional fields:
 * an amount, provider transaction details, a card number and a pin. A null field means the field
 * is absent, and absent fields are skipped when the message is written, sized, hashed or merged.
 * WriteTo and MergeFrom(CodedInputStream) hand the stream to the library, which calls back into
 * InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the bytes
 * InternalWriteTo emits. The card number and pin go through static wrapper codecs, so an empty
 * string still counts as present.
 */
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;

namespace Norrotix.OnSitePayments.Contracts.GiftCard
{
    /// <summary>
    /// API Request message.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RefundReversalRequest : IMessage<RefundReversalRequest>, IBufferMessage
    {
        /// <summary>
        /// Holds fields read from input whose tags this class does not handle. They are written
        /// back after the known fields and take part in equality and hashing.
        /// </summary>
        UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "amount" field.</summary>
        public const int AmountFieldNumber = 1;

        /// <summary>
        /// Nested message, where null means absent. Both merge paths fill an existing instance
        /// instead of replacing it.
        /// </summary>
        Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue amount_;

        /// <summary>Field number for the "provider_transaction_details" field.</summary>
        public const int ProviderTransactionDetailsFieldNumber = 2;

        ProviderTransactionDetails providerTransactionDetails_;

        /// <summary>Field number for the "card_number" field.</summary>
        public const int CardNumberFieldNumber = 3;

        /// <summary>
        /// Null means absent. The wrapper codec lets an empty string be sent as a present value, so
        /// null and "" are different states.
        /// </summary>
        string cardNumber_;

        /// <summary>Field number for the "pin" field.</summary>
        public const int PinFieldNumber = 4;

        string pin_;

        /// <summary>
        /// The API request parser.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageParser<RefundReversalRequest> Parser { get { return _parser; } }

        /// <summary>
        /// The message struct descriptor.
        /// </summary>
        [DebuggerNonUserCode]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Picks the descriptor at position 13 in the gift card file's list of message types.
            get { return GiftCardReflection.Descriptor.MessageTypes[13]; }
        }

        [DebuggerNonUserCode]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        [DebuggerNonUserCode]
        public RefundReversalRequest()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Object to copy.</param>
        [DebuggerNonUserCode]
        public RefundReversalRequest(RefundReversalRequest other) : this()
        {
            // Nested messages are cloned so that later changes to the copy do not reach the
            // source. Strings are immutable, so copying the reference is enough.
            amount_ = other.amount_ != null ? other.amount_.Clone() : null;
            providerTransactionDetails_ = other.providerTransactionDetails_ != null ? other.providerTransactionDetails_.Clone() : null;
            CardNumber = other.CardNumber;
            Pin = other.Pin;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Make a copy of current request.
        /// </summary>
        [DebuggerNonUserCode]
        public RefundReversalRequest Clone()
        {
            return new RefundReversalRequest(this);
        }

        [DebuggerNonUserCode]
        public Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue Amount
        {
            get { return amount_; }
            set
            {
                amount_ = value;
            }
        }

        /// <summary>
        /// The unique identifier(s) associated with the POS transaction
        /// </summary>
        [DebuggerNonUserCode]
        public ProviderTransactionDetails ProviderTransactionDetails
        {
            get { return providerTransactionDetails_; }
            set
            {
                providerTransactionDetails_ = value;
            }
        }

        /// <summary>
        /// Customer gift card identification number
        /// </summary>
        [DebuggerNonUserCode]
        public string CardNumber
        {
            get { return cardNumber_; }
            set
            {
                cardNumber_ = value;
            }
        }

        /// <summary>
        /// Customer gift card access code
        /// </summary>
        [DebuggerNonUserCode]
        public string Pin
        {
            get { return pin_; }
            set
            {
                pin_ = value;
            }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // `as` yields null for a different type, and the typed overload returns false for
            // null.
            return Equals(other as RefundReversalRequest);
        }

        [DebuggerNonUserCode]
        public bool Equals(RefundReversalRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // The static object.Equals treats two nulls as equal and one null as unequal, then
            // defers to the nested message's own Equals.
            if (!Equals(Amount, other.Amount))
            {
                return false;
            }

            if (!Equals(ProviderTransactionDetails, other.ProviderTransactionDetails))
            {
                return false;
            }
            // String comparison is by value, so a null card number and an empty one are unequal
            // here.
            if (CardNumber != other.CardNumber)
            {
                return false;
            }

            if (Pin != other.Pin)
            {
                return false;
            }

            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // XORs the hash of each present field into a seed of 1. Absent fields add nothing, so
            // messages that are equal under Equals get equal hashes.
            int hash = 1;
            if (amount_ != null)
            {
                hash ^= Amount.GetHashCode();
            }

            if (providerTransactionDetails_ != null)
            {
                hash ^= ProviderTransactionDetails.GetHashCode();
            }

            if (cardNumber_ != null)
            {
                hash ^= CardNumber.GetHashCode();
            }

            if (pin_ != null)
            {
                hash ^= Pin.GetHashCode();
            }

            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
          // The library routes this call to InternalWriteTo.
          output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (amount_ != null)
            {
                // 10 is field 1 shifted left by three, ORed with wire type 2 (length-delimited),
                // which is (1<<3)|2. WriteMessage then writes the length prefix and the nested
                // bytes.
                output.WriteRawTag(10);
                output.WriteMessage(Amount);
            }
            if (providerTransactionDetails_ != null)
            {
                // 18 is (2<<3)|2, the length-delimited tag for field 2.
                output.WriteRawTag(18);
                output.WriteMessage(ProviderTransactionDetails);
            }
            if (cardNumber_ != null) {
                // Writes tag 26, which is (3<<3)|2, followed by the string wrapped as a nested
                // message. The test is null rather than empty, so "" is still sent.
                _single_cardNumber_codec.WriteTagAndValue(ref output, CardNumber);
            }
            if (pin_ != null) {
                _single_pin_codec.WriteTagAndValue(ref output, Pin);
            }
            if (_unknownFields != null)
            {
                // Unknown fields go after the known ones, so unrecognized data survives a parse
                // and rewrite.
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (amount_ != null)
            {
                // One byte for the tag, plus the nested message's length prefix and body as
                // computed by ComputeMessageSize. Each branch must mirror a branch of
                // InternalWriteTo, or the size will not match the bytes written.
                size += 1 + CodedOutputStream.ComputeMessageSize(Amount);
            }

            if (providerTransactionDetails_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ProviderTransactionDetails);
            }

            if (cardNumber_ != null)
            {
                size += _single_cardNumber_codec.CalculateSizeWithTag(CardNumber);
            }

            if (pin_ != null)
            {
                size += _single_pin_codec.CalculateSizeWithTag(Pin);
            }

            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(RefundReversalRequest other)
        {
            // Merging null leaves this message unchanged.
            if (other == null)
            {
                return;
            }

            // Nested messages merge field by field. An empty target is created first when this
            // side lacks one.
            if (other.amount_ != null)
            {
                if (amount_ == null)
                {
                    Amount = new Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                }

                Amount.MergeFrom(other.Amount);
            }

            if (other.providerTransactionDetails_ != null)
            {
                if (providerTransactionDetails_ == null)
                {
                    ProviderTransactionDetails = new ProviderTransactionDetails();
                }

                ProviderTransactionDetails.MergeFrom(other.ProviderTransactionDetails);
            }

            if (other.cardNumber_ != null) {
                // An incoming empty string fills only an absent field and never overwrites a value
                // already held. For example, "1234" merged with "" stays "1234", while null merged
                // with "" becomes "".
                if (cardNumber_ == null || other.CardNumber != "") {
                    CardNumber = other.CardNumber;
                }
            }
            if (other.pin_ != null) {
                if (pin_ == null || other.Pin != "") {
                    Pin = other.Pin;
                }
            }
            // Unknown fields from the other message are combined with the ones already held.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 when the input, or the current length limit, is exhausted, which
            // ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // The low three bits of a tag are the wire type, and 4 marks the end of a group,
                // so parsing stops there.
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }

                switch (tag)
                {
                    default:
                        // Any tag not listed below is kept rather than dropped. This includes a
                        // known field number that arrives with an unexpected wire type, since the
                        // cases match whole tags.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // A repeated occurrence of field 1 merges into the same DecimalValue
                            // instead of replacing it.
                            if (amount_ == null)
                            {
                                Amount = new Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                            }

                            input.ReadMessage(Amount);
                            break;
                        }

                    case 18:
                        {
                            if (providerTransactionDetails_ == null)
                            {
                                ProviderTransactionDetails = new ProviderTransactionDetails();
                            }

                            input.ReadMessage(ProviderTransactionDetails);
                            break;
                        }

                    case 26: {
                        // Reads the wrapped string for tag 26, which is (3<<3)|2.
                        string value = _single_cardNumber_codec.Read(ref input);
                        // Follows the same rule as MergeFrom(RefundReversalRequest). If the input
                        // carries "9999" and then "", the card number stays "9999".
                        if (cardNumber_ == null || value != "") {
                            CardNumber = value;
                        }
                        break;
                    }
                    case 34: {
                        string value = _single_pin_codec.Read(ref input);
                        // Field 4 (tag 34) uses the same rule, so a later empty pin cannot clear
                        // an earlier one.
                        if (pin_ == null || value != "") {
                            Pin = value;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The parser builds an empty instance for each parse and merges the input into it.
        /// </summary>
        static readonly MessageParser<RefundReversalRequest> _parser = new MessageParser<RefundReversalRequest>(() => new RefundReversalRequest());

        /// <summary>
        /// Our custom reader/writer for the string type
        /// </summary>
        static readonly FieldCodec<string> _single_cardNumber_codec = FieldCodec.ForClassWrapper<string>(26);
        /// <summary>
        /// Our custom reader/writer for the string type
        /// </summary>
        static readonly FieldCodec<string> _single_pin_codec = FieldCodec.ForClassWrapper<string>(34);
    }
}
