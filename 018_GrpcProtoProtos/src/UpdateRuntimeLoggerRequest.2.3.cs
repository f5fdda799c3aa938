/*
 * Exposes the fields of a protobuf request message as public properties: a long run of boolean
 * flags, three repeated collections and an object-level Equals. Each flag property reads and
 * writes its own private field directly, so assigning one has no side effect beyond storing the
 * value. The collections have getters only, so callers fill them in place rather than replacing
 * them. No property here depends on another, so they can be set in any order. Equals(object)
 * narrows its argument and passes it to the strongly typed Equals overload.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

    public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>, pb::IBufferMessage {
        /// <summary>
        /// Every Source flag below follows one pattern: the getter returns the private field and
        /// the setter stores the assigned value unchanged. There is no validation and no change
        /// notification, so assigning the same value twice is harmless.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceGraphics {
          get { return esvIqOA3IfE; }
          set {
            esvIqOA3IfE = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceHistory {
          get { return j37IqTE8nud; }
          set {
            j37IqTE8nud = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOPC {
          get { return AxnIqSwDssm; }
          set {
            AxnIqSwDssm = value;
          }
        }

        /// <summary>
        /// SourceOPCRead and SourceOPCWrite are stored separately from SourceOPC. Setting SourceOPC
        /// to true or false leaves these two flags as they were, and the reverse holds too.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOPCRead {
          get { return NG4IqwOZnRO; }
          set {
            NG4IqwOZnRO = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOPCWrite {
          get { return uUdIq7lY1LY; }
          set {
            uUdIq7lY1LY = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOPCHDA {
          get { return vaNIqNWdZvs; }
          set {
            vaNIqNWdZvs = value;
          }
        }

        /// <summary>
        /// The client and server flags are independent fields, so a request can carry either, both
        /// or neither.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOpcUaClient {
          get { return gwCIqaOpSTL; }
          set {
            gwCIqaOpSTL = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceOpcUaServer {
          get { return JUTIqcfnuGc; }
          set {
            JUTIqcfnuGc = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceUserMessage {
          get { return HaOIqkKsDY9; }
          set {
            HaOIqkKsDY9 = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourcePI {
          get { return UcwIqtZt5h3; }
          set {
            UcwIqtZt5h3 = value;
          }
        }

        /// <summary>
        /// SourcePIRead and SourcePIWrite follow the same pattern as the OPC read and write flags.
        /// Each is stored on its own, and changing SourcePI does not change them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourcePIRead {
          get { return v2eIqPqNqIQ; }
          set {
            v2eIqPqNqIQ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourcePIWrite {
          get { return MU7IqeSkOPu; }
          set {
            MU7IqeSkOPu = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceRecipe {
          get { return gOOIqmGpWEQ; }
          set {
            gOOIqmGpWEQ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceReport {
          get { return wdZIqUncMeK; }
          set {
            wdZIqUncMeK = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceSecurity {
          get { return rV8IqvDgm1X; }
          set {
            rV8IqvDgm1X = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceService {
          get { return DaiIqLv5HBi; }
          set {
            DaiIqLv5HBi = value;
          }
        }

        /// <summary>
        /// Like every other flag, SourceSystem is a plain stored bool. Nothing here derives it from
        /// the other flags or clears it when they change.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceSystem {
          get { return JXmIqxhGEZL; }
          set {
            JXmIqxhGEZL = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceTags {
          get { return gm8IqyR9Gse; }
          set {
            gm8IqyR9Gse = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceTrigger {
          get { return goVIqbkRoFg; }
          set {
            goVIqbkRoFg = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceTunneling {
          get { return spbIq1KR0Ka; }
          set {
            spbIq1KR0Ka = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceViewer {
          get { return CtMIqG903d9; }
          set {
            CtMIqG903d9 = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceVXL {
          get { return AvwIqRaHkev; }
          set {
            AvwIqRaHkev = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceWeb {
          get { return AjhIqpOZaHd; }
          set {
            AjhIqpOZaHd = value;
          }
        }

        /// <summary>
        /// The getter always returns the same collection instance. Callers add or remove tag
        /// strings on it directly, and those changes become part of this message. With no setter,
        /// the collection reference cannot be swapped through this property. Google.Protobuf's
        /// RepeatedField rejects null elements on Add, so each entry must be a non-null string; an
        /// empty string is still accepted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<string> TagsFilter {
          get { return oBxIqZIqbVQ; }
        }

        /// <summary>
        /// This getter-only collection holds DriverConfigureds messages and is filled in place, the
        /// same way as TagsFilter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::GrpcProto.Protos.DriverConfigureds> DriversConfigured {
          get { return QqNIq3q8XGI; }
        }

        /// <summary>
        /// AllDrivers is stored independently of DriversConfigured. Setting it does not clear or
        /// check the list, so a request may carry true here together with a non-empty
        /// DriversConfigured at the same time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AllDrivers {
          get { return WXuIqrYMM0k; }
          set {
            WXuIqrYMM0k = value;
          }
        }

        /// <summary>
        /// The basic and advanced rule-based flags are two separate fields. Setting one does not
        /// change the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceRuleBasedBasic {
          get { return IRnIqWAUq7e; }
          set {
            IRnIqWAUq7e = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SourceRuleBasedAdvanced {
          get { return MHwIqdaGocV; }
          set {
            MHwIqdaGocV = value;
          }
        }

        /// <summary>
        /// This getter-only collection of RbsConfigureds entries is mutated in place. Its reference
        /// stays fixed for the life of the message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::GrpcProto.Protos.RbsConfigureds> RbsConfigured {
          get { return djwIqjGpCZJ; }
        }

        /// <summary>
        /// AllRbs has the same independent relation to RbsConfigured that AllDrivers has to
        /// DriversConfigured. No code here reconciles the flag with the contents of the list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AllRbs {
          get { return KdlIq9yGRMV; }
          set {
            KdlIq9yGRMV = value;
          }
        }

        /// <summary>
        /// Equals(object) overrides the base Equals so that untyped comparisons use the message's
        /// field-wise equality rather than reference identity.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // The `as` cast turns null, or any object that is not an UpdateRuntimeLoggerRequest,
          // into null. Those cases reach the typed overload with a null argument, and the result
          // for them is decided there.
          return Equals(other as UpdateRuntimeLoggerRequest);
        }
    }
}
