using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;

namespace Norrotix.OnSitePayments.Contracts.GiftCard
{
    /// <summary>
    /// The API response message type
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RefundReversalResponse : IMessage<RefundReversalResponse>, IBufferMessage
    {
        /// <summary>
        /// Unrecognised wire fields are kept here and round-trip through writing, size, equality
        /// and hash.
        /// </summary>
        UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "result" field.</summary>
        public const int ResultFieldNumber = 1;

        /// <summary>
        /// Declined (0) is the unset state. It is never written, it is skipped by the hash, and
        /// MergeFrom never copies it over a set value.
        /// </summary>
        ApprovalResult result_ = ApprovalResult.Declined;

        /// <summary>Field number for the "balance" field.</summary>
        public const int BalanceFieldNumber = 2;

        Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue balance_;

        /// <summary>Field number for the "errors" field.</summary>
        public const int ErrorsFieldNumber = 3;
        /// <summary>
        /// The list is never null. Callers change it through Errors, which has no setter.
        /// </summary>
        private readonly RepeatedField<string> errors_ = new RepeatedField<string>();

        /// <summary>
        /// The RefundReversalResponse parser.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageParser<RefundReversalResponse> Parser { get { return _parser; } }

        /// <summary>
        /// The message struct descriptor.
        /// </summary>
        [DebuggerNonUserCode]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // This is the position in the generated file's message list and must stay in step with
            // the declaration order in GiftCardReflection.
            get { return GiftCardReflection.Descriptor.MessageTypes[14]; }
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
        public RefundReversalResponse()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Object to copy.</param>
        [DebuggerNonUserCode]
        public RefundReversalResponse(RefundReversalResponse other) : this()
        {
            result_ = other.result_;
            balance_ = other.balance_ != null ? other.balance_.Clone() : null;
            // The field is readonly but can be assigned because this is a constructor. The clone
            // gives the copy a list of its own.
            errors_ = other.errors_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Make a copy of current RefundReversalResponse.
        /// </summary>
        [DebuggerNonUserCode]
        public RefundReversalResponse Clone()
        {
            return new RefundReversalResponse(this);
        }

        /// <summary>
        /// Describes the transaction result as described by our enumeration.
        /// </summary>
        [DebuggerNonUserCode]
        public ApprovalResult Result
        {
            get { return result_; }
            set
            {
                result_ = value;
            }
        }

        /// <summary>
        /// Remaining funds in the customer's gift card account
        /// </summary>
        [DebuggerNonUserCode]
        public Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue Balance
        {
            get { return balance_; }
            set
            {
                balance_ = value;
            }
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        [DebuggerNonUserCode]
        public RepeatedField<string> Errors
        {
            get { return errors_; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RefundReversalResponse);
        }

        [DebuggerNonUserCode]
        public bool Equals(RefundReversalResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (Result != other.Result)
            {
                return false;
            }

            if (!Equals(Balance, other.Balance))
            {
                return false;
            }

            // The lists are equal only if they hold the same strings in the same order.
            if (!errors_.Equals(other.errors_)) return false;

            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Skipping Declined (0) keeps the hash consistent with writing and merging, which treat
            // Declined (0) as not set.
            if (Result != ApprovalResult.Declined)
            {
                hash ^= Result.GetHashCode();
            }

            if (balance_ != null)
            {
                hash ^= Balance.GetHashCode();
            }

            hash ^= errors_.GetHashCode();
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
          output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (Result != ApprovalResult.Declined)
            {
                // Tag 8 is field 1 with the varint wire type ((1 << 3) | 0 = 8).
                output.WriteRawTag(8);
                output.WriteEnum((int)Result);
            }

            if (balance_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Balance);
            }

            // Each error is written as its own tag 26 entry, and an empty list writes nothing.
            errors_.WriteTo(ref output, _repeated_errors_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Result != ApprovalResult.Declined)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Result);
            }

            if (balance_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Balance);
            }

            size += errors_.CalculateSize(_repeated_errors_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(RefundReversalResponse other)
        {
            if (other == null)
            {
                return;
            }

            // Declined (0) on the other side means not set, so it cannot clear a result already here.
            if (other.Result != ApprovalResult.Declined)
            {
                Result = other.Result;
            }

            if (other.balance_ != null)
            {
                if (balance_ == null)
                {
                    Balance = new Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                }

                Balance.MergeFrom(other.Balance);
            }

            // Errors are appended, not replaced. Merging the same response twice lists each error
            // twice.
            errors_.Add(other.errors_);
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
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }

                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        {
                            // The cast keeps numbers that ApprovalResult does not name. Unlike
                            // MergeFrom(RefundReversalResponse), an explicit Declined (0) on the wire
                            // does overwrite an earlier result.
                            Result = (ApprovalResult)input.ReadEnum();
                            break;
                        }

                    case 18:
                        {
                            if (balance_ == null)
                            {
                                Balance = new Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                            }

                            input.ReadMessage(Balance);
                            break;
                        }

                    case 26:
                        {
                            // Every occurrence of tag 26 adds entries, so errors accumulate in the
                            // order they appear on the wire.
                            errors_.AddEntriesFrom(ref input, _repeated_errors_codec);
                            break;
                        }
                }
            }
        }

        static readonly MessageParser<RefundReversalResponse> _parser = new MessageParser<RefundReversalResponse>(() => new RefundReversalResponse());

        /// <summary>
        /// Our custom reader/writer for the string type
        /// </summary>
        static readonly FieldCodec<string> _repeated_errors_codec
            = FieldCodec.ForString(26);
    }
}
