/*
 * Defines a protobuf message that carries a document name and a repeated list of
 * DbConnectionDictionary entries, with wire-format writing, parsing, merging, cloning and value
 * equality. WriteTo hands the work to InternalWriteTo, and CalculateSize follows the same skip
 * rules so that the computed length matches the written bytes. Parsing through Parser or
 * MergeFrom(CodedInputStream) reaches InternalMergeFrom, which handles tags 10 and 18 and keeps
 * every other field in _unknownFields so that it is written back out unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace GrpcProto.Protos
{

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class AppendTagsToDatabaseRequest : pb::IMessage<AppendTagsToDatabaseRequest>
    , pb::IBufferMessage
{

		/// <summary>
		/// The factory makes a fresh empty instance for each parse, and InternalMergeFrom then
		/// fills it.
		/// </summary>
		readonly static pb::MessageParser<AppendTagsToDatabaseRequest> _parser = new pb::MessageParser<AppendTagsToDatabaseRequest>(() => new AppendTagsToDatabaseRequest());

		/// <summary>
		/// This stays null until an unrecognised field is read or merged, so the writing, sizing
		/// and hashing code check for null first.
		/// </summary>
		pb::UnknownFieldSet _unknownFields;
	/// <summary>Field number for the "docName" field.</summary>
	public const int DocNameFieldNumber = 1;

	/// <summary>
	/// The tag 18 is (2 &lt;&lt; 3) | 2, which is field 2 with the length-delimited wire type.
	/// Writing, sizing and parsing all share this codec, so they agree on the encoding.
	/// </summary>
	private static readonly pb::FieldCodec<DbConnectionDictionary> _repeated_tags_codec = pb::FieldCodec.ForMessage<DbConnectionDictionary>(18u, DbConnectionDictionary.Parser);

	private readonly pbc::RepeatedField<DbConnectionDictionary> tags_ = new pbc::RepeatedField<DbConnectionDictionary>();
	/// <summary>Field number for the "tags" field.</summary>
	public const int TagsFieldNumber = 2;

		private string docName_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
	public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
		

		// The index 2 is the position of this message among the message types in the reflection
		// descriptor, so it depends on the order of declarations there.
		get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[2]; }
	}

		global::Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
		

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
get { return Descriptor; }

		}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
	public static pb::MessageParser<AppendTagsToDatabaseRequest> Parser => _parser;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public AppendTagsToDatabaseRequest()
	{

		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public AppendTagsToDatabaseRequest(AppendTagsToDatabaseRequest other) : this()

	{

		docName_ = other.docName_;

		// Cloning gives the copy its own list, so adding or removing tags on one message leaves
		// the other unchanged.
		tags_ = other.tags_.Clone();

		_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public AppendTagsToDatabaseRequest Clone() 
	{

		return new AppendTagsToDatabaseRequest(this);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public string DocName 
	{
		

		get { return docName_; }

		set
				{
			// Null is rejected. The empty string is the default value, and an empty name is never
			// written to the wire.
			docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
		}
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public pbc::RepeatedField<DbConnectionDictionary> Tags
	{
		

		get { return tags_; }
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override bool Equals(object other) 
	{

		return Equals(other as AppendTagsToDatabaseRequest);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public bool Equals(AppendTagsToDatabaseRequest other) 
	{

		if (ReferenceEquals(other, null)) 
		{
			return false;
		}
			if (ReferenceEquals(other, this)) {
			return true;
		}
			// The name is compared first, then the tags list by its elements, then any unknown
			// fields.
			if (DocName != other.DocName) return false;
		if(!tags_.Equals(other.tags_)) return false;
		return Equals(_unknownFields, other._unknownFields);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override int GetHashCode() 
	{

		int hash = 1;

			// An empty name adds nothing to the hash, so a default instance hashes to 1 ^
			// tags_.GetHashCode().
			if (DocName.Length != 0) hash ^= DocName.GetHashCode();
		hash ^= tags_.GetHashCode();
		if (_unknownFields != null) {
			hash ^= _unknownFields.GetHashCode();
		}
		return hash;
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override string ToString()
	{

		return pb::JsonFormatter.ToDiagnosticString(this);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void WriteTo(pb::CodedOutputStream output)
	{

		output.WriteRawMessage(this);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
	{

		// An empty name writes no bytes. For "ab" the output is tag byte 10, length byte 2 and two
		// bytes of UTF-8, which is 4 bytes in total.
		if (DocName.Length != 0)
		{

			output.WriteRawTag(10);

			output.WriteString(DocName);
		}

		tags_.WriteTo(ref output, _repeated_tags_codec);
		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public int CalculateSize()
	{

		int size = 0;

			if (DocName.Length != 0) {
						// The 1 counts the tag byte, and ComputeStringSize already includes the
						// length prefix. For "ab" that gives 1 + 3 = 4, which matches
						// InternalWriteTo.
						size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
			}
			size += tags_.CalculateSize(_repeated_tags_codec);
			if (_unknownFields != null) {
			size += _unknownFields.CalculateSize();
		}

		return size;
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void MergeFrom(AppendTagsToDatabaseRequest other)
	{

		if (other == null)
		{
			return;
		}
			// An empty name in other leaves this name in place, so merging can never clear
			// DocName.
			if (other.DocName.Length != 0) {
			DocName = other.DocName;
		}
			// Entries are appended rather than replaced, and duplicate entries are kept.
			tags_.Add(other.tags_);
		_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void MergeFrom(pb::CodedInputStream input)
	{

		input.ReadRawMessage(this);
	}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
	{

		uint tag;

		// ReadTag returns 0 at the end of input, which ends the loop.
		while ((tag = input.ReadTag()) != 0)
		{
			switch(tag)
				{
					// Any tag other than 10 or 18 is kept as an unknown field instead of being
					// dropped. Putting the default label first does not change which case matches.
					default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;


						case 10: {

						DocName = input.ReadString();
					break;
				}
				case 18: {
					// Each occurrence of tag 18 adds entries, so tags spread through the input
					// build up in the order they are read.
					tags_.AddEntriesFrom(ref input, _repeated_tags_codec);

					break;
				}
			}
		}

	}
}

}
