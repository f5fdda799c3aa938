#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class InitializeGetTagsHistoryRequest : pb::IMessage<InitializeGetTagsHistoryRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<InitializeGetTagsHistoryRequest> _parser
        = new pb::MessageParser<InitializeGetTagsHistoryRequest>(() => new InitializeGetTagsHistoryRequest());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "TagsName" field.</summary>
    public const int TagsNameFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, a length-delimited string, written once per name.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_TagsName_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> tagsName_ = new pbc::RepeatedField<string>();

    /// <summary>Field number for the "Start" field.</summary>
    public const int StartFieldNumber = 2;
    private global::Google.Protobuf.WellKnownTypes.Timestamp start_;

    /// <summary>Field number for the "End" field.</summary>
    public const int EndFieldNumber = 3;
    private global::Google.Protobuf.WellKnownTypes.Timestamp end_;

    /// <summary>Field number for the "Interval" field.</summary>
    public const int IntervalFieldNumber = 4;
    private long interval_;

    /// <summary>Field number for the "BucketsNumber" field.</summary>
    public const int BucketsNumberFieldNumber = 5;
    private double bucketsNumber_;

    /// <summary>Gets the parser.</summary>
    public static pb::MessageParser<InitializeGetTagsHistoryRequest> Parser { get { return _parser; } }

    /// <summary>Gets the descriptor for this message.</summary>
    public static pbr::MessageDescriptor Descriptor
    {
        // Index 3 is this message's position among the messages of the history descriptor.
        get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    /// <summary>
    /// Constructs a new InitializeGetTagsHistoryRequest.
    /// </summary>
    public InitializeGetTagsHistoryRequest()
    {
    }

    /// <summary>
    /// Constructs a new InitializeGetTagsHistoryRequest as a copy of another message.
    /// </summary>
    /// <param name="other">The message to copy.</param>
    public InitializeGetTagsHistoryRequest(InitializeGetTagsHistoryRequest other) : this() {
        // Start and End are cloned so that changing the copy's timestamps does not change the
        // original.
        tagsName_ = other.tagsName_.Clone();
        start_ = other.start_ != null ? other.start_.Clone() : null;
        end_ = other.end_ != null ? other.end_.Clone() : null;
        interval_ = other.interval_;
        bucketsNumber_ = other.bucketsNumber_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Creates a deep clone of this object.
    /// </summary>
    public InitializeGetTagsHistoryRequest Clone() {
        return new InitializeGetTagsHistoryRequest(this);
    }

    /// <summary>
    /// Gets the TagsName.
    /// </summary>
    public pbc::RepeatedField<string> TagsName {
      get { return tagsName_; }
    }

    /// <summary>
    /// Gets or sets the Start.
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Timestamp Start {
      get { return start_; }
      // Setting null clears the field, so it is not written.
      set {
        start_ = value;
      }
    }

    /// <summary>
    /// Gets or sets the End.
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Timestamp End {
      get { return end_; }
      set {
        end_ = value;
      }
    }

    /// <summary>
    /// Gets or sets the Interval.
    /// </summary>
    public long Interval {
      get { return interval_; }
      set {
        interval_ = value;
      }
    }

    /// <summary>
    /// Gets or sets the BucketsNumber.
    /// </summary>
    public double BucketsNumber {
      get { return bucketsNumber_; }
      set {
        bucketsNumber_ = value;
      }
    }

    /// <summary>
    /// Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Gets a hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    public override int GetHashCode() {
        int hash = 1;
        hash ^= tagsName_.GetHashCode();
        if (start_ != null) hash ^= Start.GetHashCode();
        if (end_ != null) hash ^= End.GetHashCode();
        // Zero scalars are skipped to match what is serialized; equal messages still hash equally
        // because Equals compares the same values.
        if (Interval != 0L) hash ^= Interval.GetHashCode();
        if (BucketsNumber != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(BucketsNumber);
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object other) {
      return Equals(other as InitializeGetTagsHistoryRequest);
    }

    /// <summary>
    /// Determines whether the specified message is equal to this instance.
    /// </summary>
    /// <param name="other">The message to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified message is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public bool Equals(InitializeGetTagsHistoryRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!tagsName_.Equals(other.tagsName_)) return false;
      if (!object.Equals(Start, other.Start)) return false;
      if (!object.Equals(End, other.End)) return false;
      if (Interval != other.Interval) return false;
      // Bitwise comparison makes NaN equal to itself and treats 0.0 and -0.0 as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(BucketsNumber, other.BucketsNumber)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Writes the data to the given coded output stream.
    /// </summary>
    /// <param name="output">Coded output stream to write the data to. Must not be null.</param>
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, with unknown fields last so they
      // survive a read and write round trip.
      tagsName_.WriteTo(ref output, _repeated_TagsName_codec);
      if (start_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Start);
      }
      if (end_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(End);
      }
      // Tag 32 is field 4 as a varint (4 << 3 | 0). A zero Interval is omitted, and negative
      // values take 10 bytes on the wire.
      if (Interval != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Interval);
      }
      // Zero is the proto3 default and is not written, so a reader cannot tell 0 from unset.
      // Negative zero compares equal to 0D here and is dropped too, while NaN is written.
      if (BucketsNumber != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(BucketsNumber);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Gets the number of bytes required to encode this message.
    /// </summary>
    /// <returns>
    /// The number of bytes required to encode this message.
    /// </returns>
    public int CalculateSize() {
      int size = 0;
      size += tagsName_.CalculateSize(_repeated_TagsName_codec);
      if (start_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Start);
      }
      if (end_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(End);
      }
      if (Interval != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Interval);
      }
      if (BucketsNumber != 0D) {
        // One byte for tag 41 plus the fixed 8 bytes of the double, so this field always adds 9
        // bytes when present.
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges the provided message into this message.
    /// </summary>
    /// <param name="other">Message to merge into this one. Must not be null.</param>
    public void MergeFrom(InitializeGetTagsHistoryRequest other) {
      if (other == null) {
        return;
      }
      // Merging appends tag names, so merging a message into itself or twice duplicates them.
      tagsName_.Add(other.tagsName_);
      if (other.start_ != null) {
        // A missing Start is created empty first, so the merge copies every set field of the other
        // Timestamp.
        if (start_ == null) {
          Start = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Start.MergeFrom(other.Start);
      }
      if (other.end_ != null) {
        if (end_ == null) {
          End = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        End.MergeFrom(other.End);
      }
      // Scalars are copied only when non-zero, so a merge can never reset Interval or
      // BucketsNumber back to 0.
      if (other.Interval != 0L) {
        Interval = other.Interval;
      }
      if (other.BucketsNumber != 0D) {
        BucketsNumber = other.BucketsNumber;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges the provided message into this message.
    /// </summary>
    /// <param name="input">The stream containing the serialized message to be merged.</param>
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unrecognised tags are kept in _unknownFields rather than discarded, so fields from a
          // newer schema are passed through.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            tagsName_.AddEntriesFrom(ref input, _repeated_TagsName_codec);
            break;
          }
          case 18: {
            // A repeated occurrence of the Start field merges into the existing Timestamp instead
            // of replacing it, as protobuf requires for message fields.
            if (start_ == null) {
              Start = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(Start);
            break;
          }
          case 26: {
            if (end_ == null) {
              End = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(End);
            break;
          }
          case 32: {
            Interval = input.ReadInt64();
            break;
          }
          case 41: {
            BucketsNumber = input.ReadDouble();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
