/*
 * Holds a set of status values for a protobuf message as typed properties. Each property reads and
 * writes one backing field, with no side effects. Numeric setters accept any value of their type.
 * Every string setter rejects null through ProtoPreconditions.CheckNotNull, so a caller with no
 * text must assign an empty string. No property reads or updates another, so counters, rates and
 * timestamps agree only when the caller sets them together. The class implements the
 * Google.Protobuf message, equality, deep-clone and buffer-message interfaces.
 */
namespace GrpcProto.Protos
{
    #region Messages
    public sealed partial class ConnectionStatusMessage : global::Google.Protobuf.IMessage<ConnectionStatusMessage>, global::Google.Protobuf.IMessage, global::System.IEquatable<ConnectionStatusMessage>, global::Google.Protobuf.IDeepCloneable<ConnectionStatusMessage>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over these accessors by default, so
        /// breakpoints set here may not stop under Just My Code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int RemoteTagCount
        {
            // The getter returns the stored field as is; nothing is computed or cached.
            get { return aFDrnJfdnEW; }
            // The value is stored without a range check, so negative counts are kept as given.
            set { aFDrnJfdnEW = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double PublishValuesPerSecond
        {
            // A double rate is stored unchanged, including NaN, infinities and negative values;
            // this setter does no rounding or clamping.
            get { return sb9rn2LtkVJ; }
            set { sb9rn2LtkVJ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double PublishBatchesPerSecond
        {
            // Setting this rate leaves TotalPublishBatches untouched, so the caller decides how
            // the rate and the total relate.
            get { return MCerneWyDnb; }
            set { MCerneWyDnb = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SnapshotRequestsPerSecond
        {
            // A plain store, like every numeric setter here.
            get { return g7trnOFvAfy; }
            set { g7trnOFvAfy = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double SnapshotValuesPerSecond
        {
            // Assigning 12.5 here changes only this field; TotalSnapshotValues keeps whatever it
            // held before.
            get { return APJrn7oj6iR; }
            set { APJrn7oj6iR = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long TotalPublishValues
        {
            // Totals are long and are only stored, not accumulated. A caller that adds to one at
            // long.MaxValue in an unchecked context wraps to long.MinValue, because nothing here
            // checks for overflow.
            get { return lbLrnUmDpa3; }
            set { lbLrnUmDpa3 = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long TotalPublishBatches
        {
            get { return UcqrnyHnsh9; }
            // Stored as given, so it can become smaller than an earlier value if the caller
            // assigns one.
            set { UcqrnyHnsh9 = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TotalSnapshotRequests
        {
            // Like the other totals, no check ties this to SnapshotRequestsPerSecond.
            get { return KG6rnXutaw8; }
            set { KG6rnXutaw8 = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long TotalSnapshotValues
        {
            // No check keeps this at or above TotalSnapshotRequests.
            get { return xBErn16MyDJ; }
            set { xBErn16MyDJ = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double AverageLatencyMs
        {
            // The average is a stored double, not worked out from LastLatencyMs or any other
            // field.
            get { return R4rrnAimI4B; }
            set { R4rrnAimI4B = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double LastLatencyMs
        {
            // Setting this does not update AverageLatencyMs; each latency field changes only when
            // it is assigned directly.
            get { return qXlrnLsdBRL; }
            set { qXlrnLsdBRL = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LastError
        {
            // Returns the stored string. Because the setter rejects null, this never yields null
            // after a successful assignment through the setter.
            get { return aoJrntkKBGd; }
            // CheckNotNull throws ArgumentNullException naming "value" when given null. The throw
            // comes before the assignment, so the old text stays in place. An empty string passes.
            set { aoJrntkKBGd = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LastErrorUtc
        {
            get { return xZcrnfkB0tr; }
            // The text is stored without parsing, so no date format or time zone is enforced, and
            // a string that is not a timestamp is kept as given.
            set { xZcrnfkB0tr = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ReconnectCount
        {
            // Stored as an int with no check; incrementing past int.MaxValue in an unchecked
            // context wraps to a negative number.
            get { return kZ8rn5sCFEY; }
            set { kZ8rn5sCFEY = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LastConnectedUtc
        {
            get { return wyhrn9x28Nq; }
            // The same null rule as LastError applies; no parsing is done.
            set { wyhrn9x28Nq = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LastDisconnectedUtc
        {
            get { return rxNrnSNCfNh; }
            // Nothing checks this against LastConnectedUtc, so ordering between the two timestamps
            // is up to the caller.
            set { rxNrnSNCfNh = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string NextReconnectUtc
        {
            get { return iW9rnBq6tlB; }
            // Any non-null string is accepted, including one describing a past time.
            set { iW9rnBq6tlB = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LastUpdateUtc
        {
            get { return C9trn4BuJMU; }
            // The value changes only when assigned; no other setter in this class touches it.
            set { C9trn4BuJMU = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ApplicationName
        {
            get { return PyPrngKCJlx; }
            // Null throws here as with every string property; whitespace or empty text is stored
            // as given.
            set { PyPrngKCJlx = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string MachineName
        {
            get { return es8rnl9wMG7; }
            // This text is set explicitly and is not filled in from the environment by this class.
            set { es8rnl9wMG7 = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double SkippedCyclesPerSecond
        {
            get { return b6Krnn5wog3; }
            // Stored as a double with no relation to TotalSkippedCycles enforced.
            set { b6Krnn5wog3 = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TotalSkippedCycles
        {
            // A plain long store, with the same overflow note as the other totals.
            get { return lwarnGLhres; }
            set { lwarnGLhres = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double FailuresPerSecond
        {
            // Independent of TotalFailures; setting 2.0 here leaves the total as it was.
            get { return B42rn3cUIu7; }
            set { B42rn3cUIu7 = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long TotalFailures
        {
            get { return jPorn0x44tb; }
            // Stored without a check against TotalTimeouts or RejectedWriteCount.
            set { jPorn0x44tb = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double TimeoutsPerSecond
        {
            // A plain double store.
            get { return MYfrnCXkVxd; }
            set { MYfrnCXkVxd = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TotalTimeouts
        {
            // A plain long store.
            get { return cQLrnKWfJ77; }
            set { cQLrnKWfJ77 = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double AverageBatchSize
        {
            // Stored as given, not worked out from LastBatchSize or MaxBatchSize.
            get { return k4JrnuHPUkF; }
            set { k4JrnuHPUkF = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LastBatchSize
        {
            get { return cj3rnPyiul0; }
            // No check keeps this at or below MaxBatchSize; LastBatchSize 500 with MaxBatchSize
            // 200 is accepted.
            set { cj3rnPyiul0 = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MaxBatchSize
        {
            // Assigning a smaller value simply replaces the stored maximum; nothing here compares
            // it with the old value.
            get { return qrgrnTXWfbi; }
            set { qrgrnTXWfbi = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CurrentBackoffMs
        {
            // Any int is accepted, including zero and negative numbers.
            get { return MnLrnW8FfcO; }
            set { MnLrnW8FfcO = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DegradedReason
        {
            get { return SgxrnQZVH0O; }
            // Rejects null like the other strings; an empty string is stored as given.
            set { SgxrnQZVH0O = global::Google.Protobuf.ProtoPreconditions.CheckNotNull<string>(value, "value"); }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EffectiveSnapshotPollIntervalMs
        {
            // The interval is stored as given; zero or negative values are not rejected here.
            get { return NOkrnkNy2uQ; }
            set { NOkrnkNy2uQ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int EffectiveWritePollIntervalMs
        {
            // Independent of EffectiveSnapshotPollIntervalMs; each interval is set on its own.
            get { return WPhrnNrlYik; }
            set { WPhrnNrlYik = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double LastCycleDurationMs
        {
            // A plain double store; negative durations are not rejected.
            get { return g36rniGTCSI; }
            set { g36rniGTCSI = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int PendingWriteCount
        {
            // Any int, including a negative count, is stored as is.
            get { return rBqrnpYkL0t; }
            set { rBqrnpYkL0t = value; }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)][global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long RejectedWriteCount
        {
            // A long counter held separately from PendingWriteCount; neither setter changes the
            // other.
            get { return wynrnhn8SY1; }
            set { wynrnhn8SY1 = value; }
        }
    }
    #endregion
}
