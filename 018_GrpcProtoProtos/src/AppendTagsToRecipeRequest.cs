/*
 * Holds a protobuf message with a recipe name (field 1) and a list of tag strings (field 2), plus
 * the copy, equality, hashing, sizing, writing and parsing members that the Google.Protobuf
 * runtime calls. WriteTo and MergeFrom(CodedInputStream) hand control to the runtime, which calls
 * back into InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the bytes
 * InternalWriteTo emits. Unrecognised fields read during parsing are kept and written back out.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
	public sealed class AppendTagsToRecipeRequest : IMessage<AppendTagsToRecipeRequest>, IMessage, IEquatable<AppendTagsToRecipeRequest>, IDeepCloneable<AppendTagsToRecipeRequest>, IBufferMessage
	{
		private static readonly MessageParser<AppendTagsToRecipeRequest> _parser;
		/// <summary>
		/// Stays null until an unrecognised field is read or merged, so every use checks for null
		/// first.
		/// </summary>
		private UnknownFieldSet _unknownFields;
		public const int RecipeNameFieldNumber = 1;
		private string _recipeName;
		public const int TagsFieldNumber = 2;
		private static readonly FieldCodec<string> _repeated_tags_codec;
		private readonly RepeatedField<string> _tags;
		public string RecipeName {
			get {
				return _recipeName;
			}
			set {
				// Null throws; the empty string is the default value and is never serialized.
				_recipeName = ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		public RepeatedField<string> Tags {
			get {
				return _tags;
			}
		}
		public static MessageParser<AppendTagsToRecipeRequest> Parser {
			get {
				return _parser;
			}
		}
		public static MessageDescriptor Descriptor {
			get {
				// Refers to the message type at position 11 in the generated file descriptor.
				return RecipesReflection.Descriptor.MessageTypes[11];
			}
		}
		MessageDescriptor IMessage.Descriptor {
			get {
				return Descriptor;
			}
		}
		public AppendTagsToRecipeRequest()
		{
			_recipeName = "";
			_tags = new RepeatedField<string>();
		}

		public AppendTagsToRecipeRequest(AppendTagsToRecipeRequest other) : this()
		{
			_recipeName = other._recipeName;
			// Cloning the list keeps the copy from sharing the original's tags; the strings
			// themselves are immutable.
			_tags = other._tags.Clone();
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}
		public AppendTagsToRecipeRequest Clone()
		{
			return new AppendTagsToRecipeRequest(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as AppendTagsToRecipeRequest);
		}
		public bool Equals(AppendTagsToRecipeRequest other)
		{
			if (other == null)
			{
				return false;
			}
			if (other == this)
			{
				return true;
			}
			if (RecipeName != other.RecipeName)
			{
				return false;
			}
			if (!_tags.Equals(other._tags))
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}
		public override int GetHashCode()
		{
			int num = 1;
			// An empty name is skipped, which stays consistent with Equals because two empty names
			// also compare equal.
			if (RecipeName.Length != 0)
			{
				num ^= RecipeName.GetHashCode();
			}
			num ^= _tags.GetHashCode();
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}
		public void WriteTo(CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}
		void IBufferMessage.InternalWriteTo(ref WriteContext output)
		{
			if (RecipeName.Length != 0)
			{
				// Tag 10 is field 1 shifted left three bits (8) plus wire type 2 for
				// length-delimited data.
				output.WriteRawTag(10);
				output.WriteString(RecipeName);
			}
			_tags.WriteTo(ref output, _repeated_tags_codec);
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(ref output);
			}
		}
		public int CalculateSize()
		{
			int num = 0;
			if (RecipeName.Length != 0)
			{
				// This is one tag byte plus the length prefix and the UTF-8 bytes, so "Soup" gives
				// 1 + 1 + 4 = 6.
				num += 1 + CodedOutputStream.ComputeStringSize(RecipeName);
			}
			num += _tags.CalculateSize(_repeated_tags_codec);
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}
		public void MergeFrom(AppendTagsToRecipeRequest other)
		{
			if (other == null)
			{
				return;
			}
			// An empty name in other leaves this name unchanged, while tags are appended, so
			// merging the same message twice duplicates them.
			if (other.RecipeName.Length != 0)
			{
				RecipeName = other.RecipeName;
			}
			_tags.Add(other._tags);
			_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}
		public void MergeFrom(CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}
		void IBufferMessage.InternalMergeFrom(ref ParseContext input)
		{
			uint num;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
				default:
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				case 10u:
					RecipeName = input.ReadString();
					break;
				// Tag 18 is field 2 with wire type 2, and each occurrence appends one string.
				case 18u:
					_tags.AddEntriesFrom(ref input, _repeated_tags_codec);
					break;
				}
			}
		}
		static AppendTagsToRecipeRequest()
		{
			_repeated_tags_codec = FieldCodec.ForString(18u);
			_parser = new MessageParser<AppendTagsToRecipeRequest>(() => new AppendTagsToRecipeRequest());
		}
	}
}
