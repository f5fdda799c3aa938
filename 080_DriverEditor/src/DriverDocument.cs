/*
 * Holds one driver's settings as a data-contract document: the connection address and port,
 * read/write triggers, status and timing options, protocol-specific credentials and identifiers,
 * and per-property values with their logic expressions. The property setters bracket each real
 * change with the base SetChanging/SetChanged pair. Textual conditions such as Enable are mirrored
 * into ILogicalExpr objects. Those objects come from the shared static logicalFactory, which must
 * be assigned before any expression has to be created. Views subscribe through FillViewEvent,
 * whose accessors are lock-free, and through register/unregister helpers that dedupe handlers by
 * method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using DriverEditor.Objects.Properties;

namespace DriverEditor;

[DataContract(Name = "DriverDocument", Namespace = "DriverEditor")]
[KnownType(typeof(LogicalExpr))]
public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
{
    /// <summary>
    /// Raw Enable text, either a boolean literal or a formula; the Enable getter reports null as an
    /// empty string.
    /// </summary>
    [DataMember(Name = "Enable")]
    private string Enable2;

    /// <summary>
    /// Expression built from Enable; UpdateEnableLogic creates it on first need, so it can be null
    /// until Enable has been set.
    /// </summary>
    [DataMember(Name = "EnableLogic")]
    private ILogicalExpr EnableLogic2;

    [DataMember(Name = "EnableLogicRead")]
    private ILogicalExpr enableLogicReadExpr;

    [DataMember(Name = "IP")]
    private string ipAddress;

    [DataMember(Name = "Port")]
    private int port;

    [DataMember(Name = "IsTriggerRead")]
    private bool isTriggerRead;

    [DataMember(Name = "IsRefreshTimeRead")]
    private bool isRefreshTimeRead;

    [DataMember(Name = "IsFirstReadDelayed")]
    private bool firstReadDelayedFlag;

    [DataMember(Name = "TriggerRead")]
    private string TriggerRead2;

    [DataMember(Name = "StatusRead")]
    private string StatusRead2;

    [DataMember(Name = "RefreshTime")]
    private int refreshTime;

    [DataMember(Name = "FirstReadDelay")]
    private int firstReadDelay;

    [DataMember(Name = "IsTriggerWrite")]
    private bool isTriggerWrite;

    [DataMember(Name = "IsTagChanged")]
    private bool isTagChanged;

    [DataMember(Name = "TriggerWrite")]
    private string TriggerWrite2;

    [DataMember(Name = "StatusWrite")]
    private string StatusWrite2;

    [DataMember(Name = "Type")]
    private DriverTypes DriverType2;

    [DataMember(Name = "AuthPassword")]
    private string authPassword;

    [DataMember(Name = "PrivPassword")]
    private string privPassword;

    [DataMember(Name = "SnmpTrapPortReceiver")]
    private int snmpTrapPortReceiver;

    [DataMember(Name = "SnmpTrapPortSender")]
    private int snmpTrapPortSender;

    [DataMember(Name = "SnmpReadComunity")]
    private string snmpReadCommunity;

    [DataMember(Name = "SnmpWriteComunity")]
    private string snmpWriteCommunity;

    [DataMember(Name = "BacnetDeviceId")]
    private string bacnetDeviceId;

    [DataMember(Name = "MqttDeviceId")]
    private string mqttDeviceId;

    [DataMember(Name = "MqttUser")]
    private string mqttUser;

    [DataMember(Name = "MqttPassword")]
    private string mqttPassword;

    [DataMember(Name = "ModelIndex")]
    private int modelIndex;

    [DataMember(Name = "ABLegacyDriverIndex")]
    private int abLegacyDriverIndex;

    [DataMember(Name = "SiemensType")]
    private int siemensType;

    [DataMember(Name = "SiemensTypeConnection")]
    private string SiemensTypeConnection2;

    [DataMember(Name = "ABType")]
    private int abType;

    [DataMember(Name = "Timeout")]
    private int timeout;

    [DataMember(Name = "SubscribeItems")]
    private string SubscribeItems2;

    [DataMember(Name = "ReadOnlyOnScreen")]
    private bool readOnlyOnScreen;

    /// <summary>
    /// Has no DataMember attribute, so it is not serialized and a loaded document starts with
    /// false.
    /// </summary>
    public bool NeedRecompileDll = false;

    [DataMember(Name = "PropsDocument")]
    private List<DriverDocumentProperty> PropsDocument2;

    /// <summary>
    /// Keyed by the property index; an entry may hold null, which UpdatePropsLogic replaces with a
    /// new expression.
    /// </summary>
    [DataMember(Name = "PropsDocumentLogics")]
    private Dictionary<int, ILogicalExpr> _propsLogics;

    [DataMember(Name = "IsDriverDevice")]
    private bool isDriverDevice;

    /// <summary>
    /// Nullable, so a stored document without this member deserializes to null rather than false.
    /// </summary>
    [DataMember(Name = "WriteOnTagChangedInBlock")]
    private bool? writeOnTagChangedBlock;

    private string? fullNameDocument;

    bool disposed = false;

    private bool isUpdatingDeviceInfo = false;

    public bool IsUpdatingDeviceInfo
    {
        get => isUpdatingDeviceInfo;
        set => isUpdatingDeviceInfo = value;
    }

    [DataMember(Name = "status")]
    private string? Status2;

    /// <summary>
    /// Value IsEnable returns when Enable is neither "true" nor "false".
    /// </summary>
    private bool enableDefault = false;

    private bool isFinishing = false; 

    public bool IsFinishing
    {
        get => isFinishing;
        set => isFinishing = value;
    }

    private  FillView? fillView;

    public event DriverDocument.FillView FillViewEvent
    {
        // Compare-and-swap loop: the combined delegate is written only if fillView still equals
        // the copy read, otherwise another thread changed it in between and the loop retries, so
        // no concurrent subscription is lost.
        add
        {
            DriverDocument.FillView? original;
            FillView? comparand;
            do
            {
                original = fillView;
                comparand = (FillView)Delegate.Combine(original, value);
            }
            while (original != Interlocked.CompareExchange<FillView?>(ref fillView, comparand, original));
        }
        remove
        {
            DriverDocument.FillView? original;
            FillView? comparand;
            do
            {
                original = fillView;
                // Delegate.Remove drops the last matching entry and returns the list unchanged if
                // value is absent.
                comparand = (FillView)Delegate.Remove(original, value);
            }
            while (original != Interlocked.CompareExchange<FillView?>(ref fillView, comparand, original));
        }
    }

    /// <summary>
    /// Outside application validation, any handler with the same method is removed first, so
    /// registering twice leaves one subscription; during validation handlers are only added.
    /// </summary>
    public void RegisterFillViewEvent( DriverDocument.FillView handler )
    {
        if ( !LogicalCompiler.ValidatingApplication )
        {
            if ( fillView != null )
                UnregisterFillViewEvent( handler );
        }

        FillViewEvent += handler;
    }
    
    public void UnregisterFillViewEvent( DriverDocument.FillView handler )
    {
        if ( fillView != null )
		{
			// Iterates a snapshot of the invocation list, so removing entries inside the loop is
			// safe.
			var handlers = fillView.GetInvocationList();

			foreach ( var temp in handlers )
			{
				// Matches on Method only, so handlers of the same method bound to other instances
				// are removed too.
				if ( temp.Method == handler.Method )
				{
					FillViewEvent -= (FillView)temp;
				}
			}
		}
    }

    private static LogicalFactory logicalFactory;

    private ILogicalCompiler logicalCompiler;

    private List<string> itemNames;

    internal static DriverDocument currentDocument;

    /// <summary>
    /// On Linux a name like "Abc/Def" becomes "AbcLnx", while a name with a backslash (the Windows
    /// document names, "Abc\Def") yields only the part before it, with no suffix; a name with
    /// neither is returned whole.
    /// </summary>
    public string DriverType
    {
        get
        {
            // On Linux the slash check wins; a Linux name with only a backslash still falls
            // through to the backslash rule.
            if ( OperatingSystem.IsLinux() && FullNameDocument.Contains( '/' ) )
                return $"{FullNameDocument.Substring( 0, FullNameDocument.IndexOf( '/' ) )}Lnx";
            if ( FullNameDocument.Contains( '\\' ) )
                return FullNameDocument.Substring( 0, FullNameDocument.IndexOf( '\\' ) );

            return FullNameDocument;
        }
    }

    public string Enable
    {
        get
        {
            if ( Enable2 is null )
                return "";

            return Enable2;
        }
        set
        {
            // Assigning the current value raises no notifications and leaves EnableLogic
            // untouched.
            if ( Enable2 != value )
            {
                base.SetChanging( "Enable" );
                Enable2 = value;

                // Setando o atributo "EnableLogic"
                UpdateEnableLogic();

                // Raised after UpdateEnableLogic, so listeners already see the matching
                // expression.
                base.SetChanged( "Enable" );
            }
        }
    }

    private void UpdateEnableLogic()
    {
        // Once disposed, the expression is no longer created or updated.
        if ( disposed )
            return;

        if ( EnableLogic2 == null )
            EnableLogic2 = logicalFactory.CreateExpr();

        // Example: "TRUE" is stored as "true", while "Tag1 > 5" is kept verbatim as formula
        // source.
        if ( bool.TryParse( Enable, out bool logic ) )
            EnableLogic2.SourceCode = Enable.ToLower();
        else
            EnableLogic2.SourceCode = Enable;
    }

    /// <summary>
    /// Only a literal true or false, in any case, decides the result; a formula falls back to
    /// enableDefault. A missing setting reads as empty through the Enable getter.
    /// </summary>
    public bool IsEnable
    {
        get
        {
            // Example: "False" returns false, but "Tag1 > 5" returns enableDefault.
            if ( Enable.ToUpper().Equals( "TRUE" ) )
                return true;
            else if ( Enable.ToUpper().Equals( "FALSE" ) )
                return false;

            return enableDefault;
        }
    }

    private void UpdatePropsLogic( int index )
    {
        string source;

        // Any index without an entry gets a new expression, so this method also populates
        // _propsLogics; the dictionary itself must already exist.
        if ( !_propsLogics.ContainsKey( index ) )
            _propsLogics.Add( index, logicalFactory.CreateExpr() );

        ILogicalExpr? expr = _propsLogics[index];

        // A stored null entry is replaced by a new expression, kept in the dictionary.
        if ( expr == null )
        {
            expr = logicalFactory.CreateExpr();
            _propsLogics[index] = expr;
        }

        // Same literal rule as Enable: "True" becomes "true" and other text passes through
        // unchanged.
        source = GetPropsDocumentValue( index );

        if ( bool.TryParse( source, out bool logic ) )
        {
            expr.SourceCode = source.ToLower();
        }
        else
        {
            expr.SourceCode = source;
        }
    }

    /// <summary>
    /// May return null before Enable is first assigned.
    /// </summary>
    public ILogicalExpr EnableLogic => EnableLogic2;

    public ILogicalExpr EnableLogicRead => enableLogicReadExpr;

    public string IP
    {
        get
        {
            if ( ipAddress is null )
                return "";

            // The stored text keeps its whitespace; only the getter trims it.
            return ipAddress.Trim();
        }
        // Compares the untrimmed value, so adding or removing surrounding spaces counts as a
        // change.
        set
        {
            if ( ipAddress != value )
            {
                base.SetChanging( "IP" );
                ipAddress = value;

                base.SetChanged( "IP" );
            }
        }
    }

    public int Port
    {
        get => port;
        set
        {
            // Same change-guard and notification pair as the other setters.
            if ( port != value )
            {
                base.SetChanging( "Port" );
                port = value;

                base.SetChanged( "Port" );
            }
        }
    }
}
