/*
 * Holds a Protocol Buffers message's status fields: one string, several int and long counters and
 * depths, double latencies and int QoS settings. Each property reads and writes its own private
 * backing field. Only the string setter validates its input. The numeric setters store whatever
 * they are given. The object-typed Equals hands every comparison to the strongly typed overload.
 */
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {
  public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>, pb::IMessage, global::System.IEquatable<ConnectionStatusMessage>, pb::IDeepCloneable<ConnectionStatusMessage>, pb::IBufferMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LastSnapshotMissingSamples {
      get { return DeorGtTHNw9; }
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null and otherwise returns
      // the value, so this setter never writes null into DeorGtTHNw9.
      set {
        DeorGtTHNw9 = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MqttDataQueueDepth {
      get { return mairGf7CLHB; }
      // Any int is stored as given, including zero and negatives; no bound is checked here.
      set {
        mairGf7CLHB = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MqttControlQueueDepth {
      get { return eK0rG54uH6B; }
      set {
        eK0rG54uH6B = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MqttCoalescedDataValueCount {
      // Any long is accepted; this setter does not check that the count only grows.
      get { return XvhrG9vF7fN; }
      set {
        XvhrG9vF7fN = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MqttDroppedDataValueCount {
      get { return hX5rGSkuiNF; }
      set {
        hX5rGSkuiNF = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double MqttDataPublishLatencyMs {
      get { return R22rGBgpa0j; }
      set {
        R22rGBgpa0j = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double MqttCommandPublishLatencyMs {
      get { return fpHrG4e3wub; }
      set {
        fpHrG4e3wub = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double MqttAckPublishLatencyMs {
      get { return xjorGgSqpHe; }
      set {
        xjorGgSqpHe = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MqttDataQoS {
      get { return uAVrGleNj8h; }
      set {
        uAVrGleNj8h = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MqttCommandQoS {
      get { return iX1rGnWDPdS; }
      set {
        iX1rGnWDPdS = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MqttAckQoS {
      get { return vnArGGswxnw; }
      set {
        vnArGGswxnw = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns null, or an object of any other type, into a null argument, so every
      // comparison goes through the typed Equals overload.
      return Equals(other as ConnectionStatusMessage);
    }
  }
}
