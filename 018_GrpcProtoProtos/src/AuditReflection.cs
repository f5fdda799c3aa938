/*
 * Builds the protobuf file descriptor for the audit proto once and exposes it through a static
 * property. The static constructor decodes an embedded descriptor and binds the ReadAuditRequest,
 * ReadAuditReply and AuditItem classes to it, so reflection over those messages works through
 * Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using stt = System.Threading.Tasks;
using st = global::System;
using sc = global::System.Collections;
using scg = global::System.Collections.Generic;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scm = global::System.ComponentModel;
using wkt = global::Google.Protobuf.WellKnownTypes;
#pragma warning restore 0618, 0649, 1587, 1591, 1592, 1573, 1571
#pragma warning disable 0414, 1591, 8981
#pragma warning disable 472, 612, 1573, 3021, 8019
#pragma warning disable CS0612, CS1591, CS8981
#pragma warning disable CS0618

namespace GrpcProto.Protos { 

	/// <summary>Holder for reflection information generated from Protos/audit.proto</summary>
	public static partial class AuditReflection {
	
		#region Static variables
		/// <summary>
		/// Assigned only in the static constructor, which the runtime completes before any caller
		/// can read Descriptor.
		/// </summary>
		private static pbr::FileDescriptor descriptor;

		/// <summary>File descriptor for Protos/audit.proto</summary>
		public static pbr::FileDescriptor Descriptor {
			get { return descriptor; }
		}
		#endregion
		#region Descriptor
		/// <summary>
		/// Runs once per application domain; a failure here surfaces as a
		/// TypeInitializationException on first use of the class.
		/// </summary>
		static AuditReflection()
		{
			// The serialized descriptor is held as Base64 text split across several literals,
			// which are joined before decoding.
			byte[] descriptorData = global::System.Convert.FromBase64String(
				string.Concat(
					"ChJQcm90b3MvYXVkaXQucHJvdG8SBWF1ZGl0IjMKEFJlYWRBdWRpdFJlcXVl",
					"c3QSDwoHY29sdW1ucxgBIAEoCRIOCgZmaWx0ZXIYAiABKAkiMQoOUmVhZEF1",
					"ZGl0UmVwbHkSHwoFaXRlbXMYASADKAsyEC5hdWRpdC5BdWRpdEl0ZW0iGwoJ",
					"QXVkaXRJdGVtEg4KBnZhbHVlcxgBIAMoCTJECgVBdWRpdBI7CglSZWFkQXVk",
					"aXQSFy5hdWRpdC5SZWFkQXVkaXRSZXF1ZXN0GhUuYXVkaXQuUmVhZEF1ZGl0",
					"UmVwbHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
			// Each entry pairs a message class and its parser with the C# property names for its
			// fields, and the empty array means this descriptor depends on no other proto files.
			descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
				new pbr::FileDescriptor[] { }, new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
					new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadAuditRequest), global::GrpcProto.Protos.ReadAuditRequest.Parser, new[]{ "Columns", "Filter" }, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadAuditReply), global::GrpcProto.Protos.ReadAuditReply.Parser, new[]{ "Items" }, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AuditItem), global::GrpcProto.Protos.AuditItem.Parser, new[]{ "Values" }, null, null, null, null)
				}));
		}
		#endregion
	}
}

#endregion Designer generated code
