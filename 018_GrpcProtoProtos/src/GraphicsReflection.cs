/*
 * Builds, once per process, the Protocol Buffers file descriptor for eight message types and
 * exposes it through the static Descriptor property. The static constructor joins the base64
 * chunks, decodes them to bytes and passes them to FileDescriptor.FromGeneratedCode. Along with
 * the bytes it passes an empty dependency array and CLR type info linking each message class and
 * its parser to its field property names. Reading Descriptor first forces the static constructor
 * to run, so callers get the finished descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
public abstract class GraphicsReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only in the static constructor, which the runtime completes before Descriptor can
  /// return, so the getter needs no lazy check or lock.
  /// </summary>
  private static pbr::FileDescriptor descriptor;
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion
  #region Streamlined reflection API support

  static GraphicsReflection() {
    // string.Concat rejoins the chunks into one base64 string before decoding, so the chunks must
    // keep their exact order and content or decoding or descriptor parsing fails.
    string[] descriptorData = new string[] {
      "ChVQcm90b3MvZ3JhcGhpY3MucHJvdG8SCGdyYXBoaWNzIjwKGFNhdmVHcmFw",
      "aGljQXNIVE1MUmVxdWVzdBITCgtwYXRoR3JhcGhpYxgBIAEoCRILCgN0YWcY",
      "AiABKAkiPgoZU2F2ZVRlbXBsYXRlQXNIVE1MUmVxdWVzdBIUCgxwYXRoVGVt",
      "cGxhdGUYASABKAkSCwoDdGFnGAIgASgJIisKHFNhdmVBbGxHcmFwaGljc0Fz",
      "SFRNTFJlcXVlc3QSCwoDdGFnGAEgASgJIiwKHVNhdmVBbGxUZW1wbGF0ZXNB",
      "c0hUTUxSZXF1ZXN0EgsKA3RhZxgBIAEoCSIYChZTYXZlR3JhcGhpY0FzSFRN",
      "TFJlcGx5IhkKF1NhdmVUZW1wbGF0ZUFzSFRNTFJlcGx5IhwKGlNhdmVBbGxH",
      "cmFwaGljc0FzSFRNTFJlcGx5Ih0KG1NhdmVBbGxUZW1wbGF0ZXNBc0hUTUxS",
      "ZXBseTKUAwoIR3JhcGhpY3MSWQoRU2F2ZUdyYXBoaWNBc0hUTUwSIi5ncmFw",
      "aGljcy5TYXZlR3JhcGhpY0FzSFRNTFJlcXVlc3QaIC5ncmFwaGljcy5TYXZl",
      "R3JhcGhpY0FzSFRNTFJlcGx5EmUKFVNhdmVBbGxHcmFwaGljc0FzSFRNTBIm",
      "LmdyYXBoaWNzLlNhdmVBbGxHcmFwaGljc0FzSFRNTFJlcXVlc3QaJC5ncmFw",
      "aGljcy5TYXZlQWxsR3JhcGhpY3NBc0hUTUxSZXBseRJcChJTYXZlVGVtcGxh",
      "dGVBc0hUTUwSIy5ncmFwaGljcy5TYXZlVGVtcGxhdGVBc0hUTUxSZXF1ZXN0",
      "GiEuZ3JhcGhpY3MuU2F2ZVRlbXBsYXRlQXNIVE1MUmVwbHkSaAoWU2F2ZUFs",
      "bFRlbXBsYXRlc0FzSFRNTBInLmdyYXBoaWNzLlNhdmVBbGxUZW1wbGF0ZXNB",
      "c0hUTUxSZXF1ZXN0GiUuZ3JhcGhpY3MuU2F2ZUFsbFRlbXBsYXRlc0FzSFRN",
      "TFJlcGx5QhOqAhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="};

    // The library pairs type-info entries with the descriptor's messages by position, so this
    // array's order must match. Each name array lists C# properties in field order, for example
    // PathGraphic then Tag. The four reply types pass null.
    descriptor =
        pbr::FileDescriptor.FromGeneratedCode(
      global::System.Convert.FromBase64String(string.Concat(descriptorData)),
      [],
      new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(SaveGraphicAsHTMLRequest), SaveGraphicAsHTMLRequest.Parser, ["PathGraphic", "Tag"], null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveTemplateAsHTMLRequest), SaveTemplateAsHTMLRequest.Parser, ["PathTemplate", "Tag"], null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveAllGraphicsAsHTMLRequest), SaveAllGraphicsAsHTMLRequest.Parser, ["Tag"], null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveAllTemplatesAsHTMLRequest), SaveAllTemplatesAsHTMLRequest.Parser, ["Tag"], null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveGraphicAsHTMLReply), SaveGraphicAsHTMLReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveTemplateAsHTMLReply), SaveTemplateAsHTMLReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveAllGraphicsAsHTMLReply), SaveAllGraphicsAsHTMLReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(SaveAllTemplatesAsHTMLReply), SaveAllTemplatesAsHTMLReply.Parser, null, null, null, null, null)
      }));
  }
  #endregion

}
}
#endregion Designer generated code
