/*
 * Runs an OPC UA server on the LibUA Application base class. It publishes the runtime tag list as
 * variable nodes and answers client requests for those nodes. The constructor loads or creates the
 * server certificate and adds a folder node under the standard Objects folder; RetriveTags then
 * turns each tag that OPC may access into a variable node organized under that folder. Reads,
 * writes and the periodic PlayRow all find a node's tag again by passing the node's display name
 * to TagManager. Project settings drive the endpoints and the user checks, and history reads are
 * answered from an in-memory sample series and from generated alarm events.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using LibUA.Server;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
    /// <summary>
    /// The server state lives in the fields below. AddressSpaceTable, inherited from the base
    /// class, is the lookup that read and write requests resolve node ids against, so every
    /// published node must be added to it.
    /// </summary>
    public class SVServerUa
        : LibUA.Server.Application
    {
        /// <summary>
        /// Namespace index shared by the folder node and every tag node. Read and write handlers
        /// only treat a node id as a tag when its namespace index equals this value.
        /// </summary>
        private const ushort RESERVED_NS_TAG_TABLE = 2;

        /// <summary>
        /// Numeric id of the folder node inside the tag namespace. Tag nodes use string ids in the
        /// same namespace, so they never clash with it.
        /// </summary>
        private const uint RESERVED_NU_ROOT_FOLDER = 0;

        /// <summary>
        /// Built once in the constructor with no discovery URLs. CopyApplicationDescription copies
        /// it for each request and fills in the caller's endpoint URL.
        /// </summary>
        private ApplicationDescription ServerDescription;//ApplicationDescription

        /// <summary>
        /// Folder node that every tag node is organized under. It holds forward references to the
        /// tags and an inverse reference to the Objects folder.
        /// </summary>
        private NodeObject AddressSpaceRoot;

        /// <summary>
        /// Tag nodes in the order RetriveTags found them. PlayRow walks this array to push current
        /// values to monitored items, so a node that is not in the array never gets change
        /// notifications.
        /// </summary>
        private NodeVariable[] AddressSpaceData1;

        private X509Certificate2 ServerCertificate;

        private RSA ServerPrivateKey;

        /// <summary>
        /// LoadCertificate sets both of these before anything else runs, either from the files or
        /// from a newly generated self-signed pair. Through these overrides the base application
        /// gets the certificate and its private key.
        /// </summary>
        public override System.Security.Cryptography.X509Certificates.X509Certificate2 ApplicationCertificate => ServerCertificate;

        public override RSA ApplicationPrivateKey => ServerPrivateKey;

        /// <summary>
        /// Maps a tag name to the timestamp recorded when a write-only tag was last written over
        /// OPC, or to the moment PlayRow first met it. PlayRow uses this as the source timestamp
        /// for values it cannot expose.
        /// </summary>
        private Dictionary<string, DateTime> TagLastOpcDateSave;

        /// <summary>
        /// History samples, created on the first history read and then reused for every later
        /// history read.
        /// </summary>
        private List<DataValue> PiecewiseBias;

        /// <summary>
        /// Used only to pick a severity for the generated history events.
        /// </summary>
        protected Random rnd;

        /// <summary>
        /// Counter for the EventId field of generated events. It starts at 1 and goes up by one for
        /// each event built.
        /// </summary>
        protected ulong nextEventId;

        /// <summary>
        /// The order matters. The certificate has to exist before endpoints can be described, and
        /// the folder node must be in the address space before RetriveTags attaches tag nodes to
        /// it.
        /// </summary>
        public SVServerUa()
            : base()
        {
            TagLastOpcDateSave = new Dictionary<string, DateTime>();
            rnd = new Random();
            nextEventId = 1;

            //Load app certificate and key from files
            LoadCertificate();

            // The discovery URLs are left null on purpose. CopyApplicationDescription then falls
            // back to the endpoint URL that the client used.
            ServerDescription = new ApplicationDescription(
                "url:qs:SVOpcUaServer",
                "http://quamelin.com/",
                new LocalizedText("en-US", "SV Opc Ua Server"),
                ApplicationType.Server,
                null,
                null,
                null);

            // Folder node (namespace 2, id 0) with browse name and display name "Tags". The
            // trailing zeros are its write masks and event notifier.
            AddressSpaceRoot = new NodeObject(new NodeId(RESERVED_NS_TAG_TABLE, RESERVED_NU_ROOT_FOLDER), new LibUA.Core.QualifiedName("Tags"), new LocalizedText("Tags"), new LocalizedText("Tags"), 0, 0, 0);
            // Forward Organizes reference from the standard Objects folder, so clients that browse
            // from Objects find the tag folder.
            AddressSpaceTable[new NodeId(UAConst.ObjectsFolder)].References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), new NodeId(RESERVED_NS_TAG_TABLE, RESERVED_NU_ROOT_FOLDER), false));
            // Matching inverse reference. Browsing up from the folder then leads back to Objects.
            AddressSpaceRoot.References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), new NodeId(UAConst.ObjectsFolder), true));
            // TryAdd leaves an existing entry in place, so a node already registered under this id
            // is kept.
            AddressSpaceTable.TryAdd(AddressSpaceRoot.Id, AddressSpaceRoot);

            //Get all tags
            RetriveTags();
        }

        /// <summary>
        /// Load all Plc Ua Tags
        /// </summary>
        public void RetriveTags()
        {
            // Nodes are gathered first and copied into the fixed-size AddressSpaceData1 array
            // afterwards, because the number of published tags is only known after the filter
            // below.
            List<LibUA.Core.NodeVariable> nodeVariables = new List<NodeVariable>();
            // RetrieveAllTags(true) supplies the candidates. Tags whose OPC access is None are
            // skipped, so they get no node at all.
            using (IEnumerator<ITag> llistaTags = TagManager.RetrieveAllTags(true).GetEnumerator())
            {
                while (llistaTags.MoveNext())
                {
                    ITag tag = llistaTags.Current;

                    // if accesslevel set to none
                    if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.None)
                        continue;

                    // Acces Levels
                    LibUA.Core.AccessLevel accessLevels = LibUA.Core.AccessLevel.CurrentRead;

                    // Access mapping: Write gives CurrentWrite only; ReadWrite gives CurrentRead
                    // plus CurrentWrite; Read, and any other value that is not None, keeps the
                    // CurrentRead default. The same value is used for both the access level and
                    // the user access level.
                    if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.Write)
                        accessLevels = LibUA.Core.AccessLevel.CurrentWrite;
                    else if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.ReadWrite)
                        accessLevels = LibUA.Core.AccessLevel.CurrentRead | LibUA.Core.AccessLevel.CurrentWrite;

                    // The tag's type name selects the node's DataType. For example, a StringType
                    // of "Float" gives Double. Any name that matches none of the four checks, such
                    // as a date type, falls through to DateTime.
                    NodeId id;
                    //GetNodeIdType By OPC TagType https://reference.opcfoundation.org/Core/Part6/v105/docs/5.1.2#_i1006
                    var stringType = ((ITypeString)tag).StringType;
                    if (stringType == EnumTagType.Integer.ToString())
                        id = new NodeId(LibUA.Core.UAConst.Int32);
                    else if (stringType == EnumTagType.Boolean.ToString())
                        id = new NodeId(LibUA.Core.UAConst.Boolean);
                    else if (stringType == EnumTagType.Float.ToString())
                        id = new NodeId(LibUA.Core.UAConst.Double);
                    else if (stringType == EnumTagType.String.ToString())
                        id = new NodeId(LibUA.Core.UAConst.String);
                    else
                        id = new NodeId(LibUA.Core.UAConst.DateTime);

                    //We can publish Tag with this datatypes
                    var content = ServiceCommonTypes.Tags.TagKey.FormatTagNameNormalCase(tag.Name.ValueString).Replace('/', '.');

                    // The formatted name, with slashes changed to dots, is used as the string node
                    // id, the browse name and both localized texts. Read, write and PlayRow later
                    // pass node.DisplayName.Text back to TagManager, so the tag is only found
                    // again if TagManager accepts this same formatted text.
                    var node = new NodeVariable(new NodeId(RESERVED_NS_TAG_TABLE, content), new LibUA.Core.QualifiedName(content), new LocalizedText(content), new LocalizedText(content), 0, 0, accessLevels, accessLevels, 0.0, true, id, ValueRank.Scalar);

                    nodeVariables.Add(node);
                }//while (tags.MoveNext())
            }//using

            // AddressSpaceData1 is replaced as a whole instead of being added to, so after this
            // call it holds only the nodes built from the current tag list.
            AddressSpaceData1 = new NodeVariable[nodeVariables.Count];

            // The folder node is typed as FolderType here, not in the constructor. Each call to
            // this method adds this reference again.
            AddressSpaceRoot.References.Add(new ReferenceNode(new NodeId(UAConst.HasTypeDefinition), new NodeId(UAConst.FolderType), false));

            // Links each node both ways: a forward Organizes reference from the folder and an
            // inverse reference back to it. The node is then registered for lookup.
            for (int i = 0; i < nodeVariables.Count; i++)
            {
                NodeVariable nodeVariable = nodeVariables[i];
                AddressSpaceData1[i] = nodeVariable;
                AddressSpaceRoot.References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), AddressSpaceData1[i].Id, false));

                AddressSpaceData1[i].References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), AddressSpaceRoot.Id, true));

                // When two tags format to the same id, TryAdd keeps the node registered first; the
                // later node is not added to the table.
                AddressSpaceTable.TryAdd(AddressSpaceData1[i].Id, AddressSpaceData1[i]);
            }
        }

        #region Methods
        /// <summary>
        /// No per-session state is kept. The base class gets null as the session object, and
        /// SessionRelease has nothing to free.
        /// </summary>
        public override object SessionCreate(SessionCreationInfo sessionInfo)
        {
            return null; // No state
        }

        public override bool SessionValidateClientApplication(object session, ApplicationDescription clientApplicationDescription, byte[] clientCertificate, string sessionName)
        {
            return true; // Allow all
        }

        /// <summary>
        /// El cliente desconecta de la sesión
        /// </summary>
        /// <param name="session"></param>
        public override void SessionRelease(object session)
        {
            // Do nothing as we have no data associated with an open session
        }

        /// <summary>
        /// AnonymousToken or UsernameToken
        /// </summary>
        /// <param name="session"></param>
        /// <param name="userIdentityToken"></param>
        /// <returns></returns>
        public override bool SessionValidateClientUser(object session, object userIdentityToken)
        {
            // Anonymous tokens are accepted exactly when the OpcUaAnonymous setting is on. Token
            // types other than anonymous and username go to the base class.
            if (userIdentityToken is UserIdentityAnonymousToken)
            {
                return GetSecurityMode("Anonymous");
            }
            else if (userIdentityToken is UserIdentityUsernameToken)
            {
                // A username token is rejected at once when username/password login is turned off
                // in the settings.
                if (!GetSecurityMode("UsernamePassword"))
                    return false;
                // Credentials are checked only when the SecurityOff setting is present and does
                // not decrypt to true. If the decrypted text is not a valid boolean,
                // Convert.ToBoolean throws.
                if (string.IsNullOrEmpty(ProjectSettingsHandler.SecurityOff))
                    return true;
                if (Convert.ToBoolean(PermissionConfig._crypt.Decrypt(ProjectSettingsHandler.SecurityOff)))
                    return true;

                var userName = (userIdentityToken as UserIdentityUsernameToken).Username;
                // The password bytes from the token are turned into text as ASCII, and that text
                // is what IsPasswordCorrect receives.
                var passwdHash = Encoding.ASCII.GetString((userIdentityToken as UserIdentityUsernameToken).PasswordHash);
                using var user = ProjectSettingsHandler.Users.GetEnumerator();
                while (user.MoveNext())
                {
                    var curUser = user.Current;
                    // User names are compared without regard to case after upper-casing both
                    // sides. For example, "Admin" matches a configured "ADMIN". The loop keeps
                    // going after a name matches with a wrong password, so a later user with the
                    // same name can still succeed.
                    if (curUser.Name.ToUpper().Equals(userName.ToUpper()))
                    {
                        if (curUser.IsPasswordCorrect(passwdHash))
                        {
                            return true;
                        }
                    }
                }
                // Reached when no configured user has both a matching name and a correct password.
                return false;
            }
            else
            {
                return base.SessionValidateClientUser(session, userIdentityToken);
            }
        }

        /// <summary>
        /// Turns a mode name into its settings flag. Any name other than the two known ones counts
        /// as enabled.
        /// </summary>
        private bool GetSecurityMode(string secMode)
        {
            switch (secMode)
            {
                case "Anonymous":
                    return ProjectSettingsHandler.OpcUaAnonymous;
                case "UsernamePassword":
                    return ProjectSettingsHandler.OpcUaUsernamePassword;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Checks for an exact match among comma-separated entries with no trimming. For example,
        /// with the setting "None, Sign", the entry " Sign" does not match "Sign".
        /// </summary>
        private bool CheckConfigIsSet(string securityMode)
        {
            var setting = new List<string>(ProjectSettingsHandler.OpcUaSecurityModes.Split(','));
            return setting.Contains(securityMode);
        }
        /// <summary>
        /// Same exact-match rule as CheckConfigIsSet, applied to the list of enabled security
        /// policies.
        /// </summary>
        private bool PolicyEnabled(string securityPolicy)
        {
            var setting = new List<string>(ProjectSettingsHandler.OpcUaSecurityPolicies.Split(','));
            return setting.Contains(securityPolicy);
        }

        /// <summary>
        /// Builds one endpoint for None when that mode is configured. It then adds one endpoint for
        /// each enabled policy under Sign and again under Sign&amp;Encrypt, up to 11 in all. For
        /// example, modes "None,Sign" with policies "Basic256Sha256,Basic256" give three endpoints.
        /// When nothing matches, the list is empty.
        /// </summary>
        public override IList<LibUA.Core.EndpointDescription> GetEndpointDescriptions(string endpointUrlHint)
        {
            var none = CheckConfigIsSet("None");
            var sign = CheckConfigIsSet("Sign");
            var signAndEncrypt = CheckConfigIsSet("Sign&Encrypt");
            // Both flags pick the user token policies for every endpoint. If both are on,
            // anonymous ("0") and username ("1") are offered; if only anonymous is on, just "0";
            // otherwise just the username policy.
            var anonymousMode = GetSecurityMode("Anonymous");
            var pwdMode = GetSecurityMode("UsernamePassword");

            // Public certificate only, in DER form, so the private key is never placed in the
            // endpoint descriptions.
            var appCert = this.ApplicationCertificate.Export( X509ContentType.Cert);
            // One application description is shared by all endpoints. Its discovery URL falls back
            // to endpointUrlHint.
            var appDesc = this.CopyApplicationDescription(endpointUrlHint);
            List<LibUA.Core.EndpointDescription> endpointDescription = new List<EndpointDescription>();
            // None - none
            if (none)
            {
                // Message security None. The username token policy still names Basic256Sha256 as
                // the policy for protecting the user's credentials.
                var epNone = new LibUA.Core.EndpointDescription(
                    endpointUrlHint, appDesc,
                    appCert, LibUA.Core.MessageSecurityMode.None,
                    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None],
                    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
                  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
                  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
                  "1", LibUA.Core.UserTokenType.UserName, null, null,
                  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
                  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
                  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
                  "1", LibUA.Core.UserTokenType.UserName, null, null,
                  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
                    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

                    0);
                endpointDescription.Add(epNone);
            }

            // Sign - trust
            if (sign)
            { 
                // Under Sign, each enabled policy gets its own endpoint. For the Basic policies
                // the username token policy names Basic256Sha256; for the two Aes policies it
                // names the endpoint's own policy.
                if (PolicyEnabled("Basic128Rsa15"))
                {
                    var epSign = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.Sign,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic128Rsa15],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSign);
                }
                if (PolicyEnabled("Basic256"))
                {
                    var epSign = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.Sign,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSign);
                }
                if (PolicyEnabled("Basic256Sha256"))
                {
                    var epSign = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.Sign,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSign);
                }
                // Here the username token policy uses the endpoint's own Aes128_Sha256_RsaOaep
                // policy instead of Basic256Sha256.
                if (PolicyEnabled("Aes128Sha256RsaOaep"))
                {
                    var epSign = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.Sign,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSign);
                }
                if (PolicyEnabled("Aes256Sha256RsaPss"))
                {
                    var epSign = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.Sign,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSign);
                }
            }
            // Sign&Encrypt 
            if (signAndEncrypt)
            {
                // The Sign&Encrypt endpoints repeat the same five policy checks and token policy
                // choices as the Sign block, with the message security mode changed to
                // SignAndEncrypt.
                if (PolicyEnabled("Basic128Rsa15"))
                {
                    var epSignAndEncrypt = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.SignAndEncrypt,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic128Rsa15],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSignAndEncrypt);
                }
                if (PolicyEnabled("Basic256"))
                {
                    var epSignAndEncrypt = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.SignAndEncrypt,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSignAndEncrypt);
                }
                if (PolicyEnabled("Basic256Sha256"))
                {
                    var epSignAndEncrypt = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.SignAndEncrypt,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSignAndEncrypt);
                }
                if (PolicyEnabled("Aes128Sha256RsaOaep"))
                {
                    var epSignAndEncrypt = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.SignAndEncrypt,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128_Sha256_RsaOaep])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSignAndEncrypt);
                }
                if (PolicyEnabled("Aes256Sha256RsaPss"))
                {
                    var epSignAndEncrypt = new LibUA.Core.EndpointDescription(
    endpointUrlHint, appDesc,
    appCert, LibUA.Core.MessageSecurityMode.SignAndEncrypt,
    LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss],
    anonymousMode && pwdMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss])
                    } : anonymousMode ? new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "0", LibUA.Core.UserTokenType.Anonymous, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    } : new LibUA.Core.UserTokenPolicy[]{
                new LibUA.Core.UserTokenPolicy(
  "1", LibUA.Core.UserTokenType.UserName, null, null,
  LibUA.Core.Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256_Sha256_RsaPss])
                    },
    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",

    0);

                    endpointDescription.Add(epSignAndEncrypt);
                }
            }

            // The order in the list follows the code: None first, then Sign, then Sign&Encrypt,
            // each group in the fixed policy order.
            return endpointDescription;
        }

        public override ApplicationDescription GetApplicationDescription(string endpointUrlHint)
        {
            return CopyApplicationDescription(endpointUrlHint);
        }

        /// <summary>
        /// Returns a new description on every call, so ServerDescription itself is never changed.
        /// The hint is used only when no discovery URLs are set and the hint is not null or empty.
        /// </summary>
        private ApplicationDescription CopyApplicationDescription(string endpointUrlHint)
        {
            var discoveryUrls = ServerDescription.DiscoveryUrls;
            if (discoveryUrls == null && !String.IsNullOrEmpty(endpointUrlHint))
                discoveryUrls = new string[] { endpointUrlHint };
            var appDescCopy = new ApplicationDescription(
              ServerDescription.ApplicationUri,
              ServerDescription.ProductUri,
              ServerDescription.ApplicationName,
              ServerDescription.Type,
              ServerDescription.GatewayServerUri,
              ServerDescription.DiscoveryProfileUri,
              discoveryUrls);
            return appDescCopy;
        }
        /// <summary>
        /// Maps a tag quality code to an OPC UA status. ConfigurationError, NotConnected and Good
        /// have direct matches; any other quality becomes BadUnexpectedError.
        /// </summary>
        public uint GetStatusFromTagQuality(int quality)
        {
            if (quality == (int)EnumQuality.ConfigurationError)
                return (uint)LibUA.Core.StatusCode.BadConfigurationError;
            else if (quality == (int)EnumQuality.NotConnected)
                return (uint)LibUA.Core.StatusCode.BadNotConnected;
            else if (quality == (int)EnumQuality.Good)
                return (uint)LibUA.Core.StatusCode.Good;
            else
                return (uint)LibUA.Core.StatusCode.BadUnexpectedError;
        }

        /// <summary>
        /// Read overriden
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override DataValue HandleReadRequestInternal(string clientId, NodeId id)
        {
            // Only ids in the tag namespace that are present in the table are resolved against
            // runtime tags. Every other id, including one whose tag cannot be found, is left to
            // the base class.
            if (id.NamespaceIndex == RESERVED_NS_TAG_TABLE)
            {
                Node node;
                if (AddressSpaceTable.TryGetValue(id, out node))
                {
                    // The node's display name is the key into TagManager. It holds the formatted,
                    // dot-separated tag name set in RetriveTags.
                    var tag = TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text) as ITag;
                    if (tag is not null)
                    {
                        string message =String.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_Read, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.OPCUA_Server, message);

                        // The source timestamp comes from the tag and the server timestamp is the
                        // current local time. The status is derived from the tag's quality, so a
                        // value whose tag quality is not Good is still returned, only with a bad
                        // status.
                        return new DataValue(tag.Value.Value, GetStatusFromTagQuality(tag.Quality.ValueInt), tag.Timestamp.ValueDateTime, DateTime.Now);
                    }

                    // The node exists but its tag is gone: an error is logged, and the request
                    // then falls through to the base read below.
                    var message1 = String.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_Read_Error_NotFound, id, clientId);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Server, message1);
                }
            }

            return base.HandleReadRequestInternal(clientId, id);
        }
        /// <summary>
        /// Write Overriden
        /// </summary>
        /// <param name="session"></param>
        /// <param name="clientId"></param>
        /// <param name="writeValues"></param>
        /// <returns></returns>
        public override uint[] HandleWriteRequest(object session, string clientId, WriteValue[] writeValues)
        {
            // Statuses are index-aligned with writeValues, and each entry gets exactly one status.
            var statuses = new uint[writeValues.Length];
            var nodesToWrite = writeValues;
            for (int i = 0; i < nodesToWrite.Length; i++)
            {
                var nodeId = nodesToWrite[i];
                Node node;
                // Ids outside the tag namespace, or not present in the table, get BadNotWritable
                // without any logging.
                if (nodeId.NodeId.NamespaceIndex == RESERVED_NS_TAG_TABLE && AddressSpaceTable.TryGetValue(nodeId.NodeId, out node))
                {
                    var tag = TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text) as ITag;
                    if (tag is not null)
                    {
                        // Both Write and ReadWrite tags take the value. It is assigned without any
                        // conversion, so the incoming variant value is handed straight to the tag.
                        if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.Write || tag.OPCAccess.ValueInt == (int)EnumOpcAccess.ReadWrite)
                        {
                            tag.Value.Value = nodeId.Value.Value;

                            // Only write-only tags record a timestamp. PlayRow cannot read their
                            // value, so it uses this timestamp when it reports them.
                            if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.Write)
                            {
                                if (!TagLastOpcDateSave.ContainsKey(tag.Name.ValueString))
                                    TagLastOpcDateSave.Add(tag.Name.ValueString, tag.Timestamp.ValueDateTime);
                                else
                                    TagLastOpcDateSave[tag.Name.ValueString] = tag.Timestamp.ValueDateTime;
                            }


                            string message = String.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_Write, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.OPCUA_Server, message);

                            // Good means the tag accepted the assignment; it does not confirm that
                            // the value reached the device.
                            statuses[i] = (uint)LibUA.Core.StatusCode.Good;
                        }
                        else
                        {
                            string message = String.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_Write_Error_Access, tag.Name.Value, clientId);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Server, message);

                            statuses[i] = (uint)LibUA.Core.StatusCode.BadNotWritable;
                        }

                        // Skips the not-found handling below, because this entry already has its
                        // status.
                        continue;
                    }

                    // The node is in the table but no runtime tag matches its display name, so the
                    // id is reported as unknown.
                    string message1 = String.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_Write_Error_NotFound, nodeId.NodeId, clientId);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Server, message1);

                    statuses[i] = (uint)LibUA.Core.StatusCode.BadNodeIdUnknown;
                }
                else
                    statuses[i] = (uint)LibUA.Core.StatusCode.BadNotWritable;
            }//for
            // Each write is handled on its own: a failure for one entry does not stop later
            // entries from being applied.
            return statuses;
        }

        #region History

        /// <summary>
        /// History Overrided
        /// </summary>
        /// <param name="session"></param>
        /// <param name="readDetails"></param>
        /// <param name="id"></param>
        /// <param name="continuationPoint"></param>
        /// <param name="results"></param>
        /// <param name="offsetContinueFit"></param>
        /// <returns></returns>
        public override uint HandleHistoryReadRequest(object session, object readDetails, HistoryReadValueId id,
            ContinuationPointHistory continuationPoint, List<DataValue> results, ref int? offsetContinueFit)
        {

            //Historical data stored o memory, this is just an example
            if (PiecewiseBias == null)
            {
                // 100000 hourly samples starting at a fixed date, about eleven years of data. The
                // same series answers the request for every node id, because id is not looked at.
                PiecewiseBias = new List<DataValue>();
                var date = new DateTime(2015, 12, 1);
                for (int i = 0; i < 100000; i++)
                {
                    // Value = sin(0.3i) + 0.5·cos(0.17i) + 0.25·sin(0.087i), with status Good and
                    // no server timestamp. For example, i = 0 gives 0 + 0.5 + 0 = 0.5.
                    PiecewiseBias.Add(new DataValue(Math.Sin((double)i * 0.3) + Math.Cos((double)i * 0.17) * 0.5 + Math.Sin((double)i * 0.087) * 0.25, StatusCode.Good, date, null));
                    date = date.AddHours(1.0);
                }
            }

            //Paging
            var offset = continuationPoint.IsValid ? continuationPoint.Offset : 0;


            // Only raw or modified history reads are answered. Any other detail type returns
            // BadHistoryOperationUnsupported.
            if (readDetails is ReadRawModifiedDetails)
            {

                var details = readDetails as ReadRawModifiedDetails;
                // Scans the whole series every time. The time window is half-open, from StartTime
                // inclusive to EndTime exclusive.
                for (int j = 0; j < 100000; j++)
                {
                    DataValue dataValue = PiecewiseBias[j];
                    if (dataValue.SourceTimestamp >= details.StartTime && dataValue.SourceTimestamp < details.EndTime)
                    {
                        // The continuation offset skips that many matching samples first. For
                        // example, with 10 samples in the window and an offset of 3, the last 7
                        // are returned.
                        if (offset > 0)
                        {
                            offset--;
                        }
                        else
                        {
                            results.Add(dataValue);
                        }
                    }
                }

                return (uint)LibUA.Core.StatusCode.Good;
            }
            else
                return (uint)LibUA.Core.StatusCode.BadHistoryOperationUnsupported;
        }

        // historical event field list
        private EventNotification HistoricalAlarmEvent(DateTime evTime)
        {
            // event notification is returned in HistoryEvent as a serie of results from the Event field list; the list is given in the HistoryEventRequest
            EventNotification.Field[] fieldList = new EventNotification.Field[14];

            // Each call takes the next event id, so two events built from the same time still get
            // different ids.
            fieldList[0] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("EventId") }),
                Value = nextEventId++
            };

            fieldList[1] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("EventType") }),
                Value = new NodeId(UAConst.ExclusiveLevelAlarmType)
            };

            fieldList[2] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("SourceName") }),
                Value = "Source name"
            };

            fieldList[3] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("Time") }),
                Value = evTime
            };

            fieldList[4] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("Message") }),
                Value = new LocalizedText("Event message")
            };

            // The severity is a random value from 0 to 999, so repeated history reads of the same
            // interval give different severities.
            fieldList[5] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("Severity") }),
                Value = (ushort)((uint)rnd.Next() % 1000)
            };

            fieldList[6] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("ActiveState") }),
                Value = new LocalizedText("Active")
            };

            // A two-element browse path selects the Id child of ActiveState. The same pattern is
            // used for AckedState/Id and for EffectiveDisplayName.
            fieldList[7] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("ActiveState"), new QualifiedName("Id") }),
                Value = true
            };

            fieldList[8] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("ActiveState"), new QualifiedName("EffectiveDisplayName") }),
                Value = new LocalizedText("Alarm active")
            };

            fieldList[9] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("AckedState") }),
                Value = new LocalizedText("Acknowledged")
            };

            fieldList[10] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("AckedState"), new QualifiedName("Id") }),
                Value = true
            };

            fieldList[11] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("Retain") }),
                Value = true
            };

            fieldList[12] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("ConditionName") }),
                Value = "Sample alarm"
            };

            // Unlike the other fields, this operand addresses the NodeId attribute of
            // ConditionType. Its value is NodeId.Zero.
            fieldList[13] = new EventNotification.Field()
            {
                Operand = new SimpleAttributeOperand(NodeId.Zero, new QualifiedName[] { new QualifiedName("ConditionType") }, NodeAttribute.NodeId, null),
                Value = NodeId.Zero
            };

            // NetDispatcher.MatchFilterClauses uses the browse paths of these fields to fill the
            // select clauses that the client asked for.
            return new EventNotification(fieldList);
        }

        /// <summary>
        /// Very basic method that generates historical events 
        /// Event fields are returned based on a list of fields generated based on filters provided by the client 
        /// it has to be refactored to search and filter data in a proper database to return events
        /// </summary>
        /// <param name="session"></param> client sesion
        /// <param name="readDetails"></param> time filter object
        /// <param name="id"></param> events to read
        /// <param name="continuationPoint"> point from which to return events</param>
        /// <param name="results"> structure where to store results</param>
        /// <returns></returns>
        public override uint HandleHistoryEventReadRequest(object session, object readDetails, HistoryReadValueId id,
           ContinuationPointHistory continuationPoint, List<object[]> results)
        {
            // Event reads always return five events. The first is at StartTime, and EndTime and
            // the continuation point are not used.
            if (readDetails is ReadEventDetails)
            {
                var details = readDetails as ReadEventDetails;

                // historical events are provided from start time (oldest event) to end time (latest event)
                var time = details.StartTime;

                for (int j = 0; j < 5; j++)
                {
                    // filter events and match the SelectClauses to fill results
                    var ev = HistoricalAlarmEvent(time);
                    // Each event becomes one result row, with the columns in the order of the
                    // client's select clauses.
                    results.Add(NetDispatcher.MatchFilterClauses(details.SelectClauses, ev));

                    // The events are spaced one minute apart. For example, a StartTime T gives
                    // events at T, T+1, T+2, T+3 and T+4 minutes.
                    time = time.AddMinutes(1.0);
                }

                return (uint)LibUA.Core.StatusCode.Good;
            }

            return (uint)LibUA.Core.StatusCode.BadHistoryOperationUnsupported;
        }
        #endregion

        #endregion

        /// <summary>
        /// Escribe sobre el OPC los datos del Tag
        /// </summary>
        public void PlayRow()
        {
            // The loop works on the array that the field referred to when PlayRow started. A
            // RetriveTags call that replaces AddressSpaceData1 during the loop does not affect the
            // current pass.
            var arragAddSnapshot = AddressSpaceData1;
            for (int i = 0; i < arragAddSnapshot.Length; i++)
            {
                var addressElem = arragAddSnapshot[i];

                // A node whose tag is no longer known is skipped, and no notification is sent for
                // it.
                var tag = TagManager.GetRuntimeTagFromTagName(addressElem.DisplayName.Text) as ITag;
                if (tag is not null)
                {
                    object obj;
                    LibUA.Core.StatusCode status;
                    DateTime timestamp;

                    // Readable tags report their live value with Good status. The tag's quality is
                    // not used here, unlike in HandleReadRequestInternal.
                    if (tag.OPCAccess.ValueInt == (int)EnumOpcAccess.Read || tag.OPCAccess.ValueInt == (int)EnumOpcAccess.ReadWrite)
                    {
                        obj = tag.Value.Value;
                        status = LibUA.Core.StatusCode.Good;
                        timestamp = tag.Timestamp.ValueDateTime;
                    }
                    else
                    {
                        //Just set it the last write date
                        if (!TagLastOpcDateSave.TryGetValue(tag.Name.ValueString, out timestamp))
                        {
                            // A write-only tag that has never been written is given the current
                            // time once, and every later notification repeats that timestamp.
                            timestamp = DateTime.Now;
                            TagLastOpcDateSave.Add(tag.Name.ValueString, timestamp);
                        }
                        // Write-only tags still send a notification, but with BadNotReadable and a
                        // placeholder value for their type: false, an empty string, the Unix
                        // epoch, or 0 for anything else.
                        status = LibUA.Core.StatusCode.BadNotReadable;

                        if (tag.Type == EnumTagType.Boolean)
                            obj = false;
                        else if (tag.Type == EnumTagType.String)
                            obj = "";
                        else if (tag.Type == EnumTagType.DateTime)
                            obj = new DateTime(1970, 1, 1);
                        else
                            obj = 0;
                    }

                    var value = new DataValue(obj, status, timestamp, null);
                    // The notification goes to every monitored item on this node, whether or not
                    // the value has changed since the last call.
                    MonitorNotifyDataChange(addressElem.Id, value);
                }
            }
        }


        #region Cert
        /// <summary>
        /// The certificate and key are loaded from two files in the install path. If any step
        /// throws, including a missing file or a key that cannot be parsed, a new 4096-bit
        /// self-signed certificate is created and both files are overwritten.
        /// </summary>
        private void LoadCertificate()
        {
            const string SRV_CERT = "SV ServerCert.der";
            const string SRV_KEY = "SV ServerKey.pem";

            // Load certificates from files or generate
            string tmpFile;
            try
            {
                // The certificate file is read by X509Certificate2, and the key file holds PEM
                // text that UASecurity parses into RSA parameters.
                tmpFile = Kernel.Helpers.Paths.AppendInstallPath(SRV_CERT); 
                this.ServerCertificate = new X509Certificate2(tmpFile);
                this.ServerPrivateKey = new RSACryptoServiceProvider();
                var tmpKey = UASecurity.ImportRSAPrivateKey(System.IO.File.ReadAllText(Kernel.Helpers.Paths.AppendInstallPath(SRV_KEY)));
                this.ServerPrivateKey.ImportParameters(tmpKey);
            }
            catch
            {
                // The generated key is used to sign the certificate request and to export the
                // private key. It is disposed when the catch block ends.
                using var rsa = RSA.Create(4096);
                var name = new X500DistinguishedName("CN=SV Server certificate;OU=Quamelin Smart View", X500DistinguishedNameFlags.UseSemicolons);
                var req = new CertificateRequest(name, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                // Extensions
                var builder = new SubjectAlternativeNameBuilder();

                // Subject alternative names list the machine name and every address returned for
                // the host name. The URI entry matches the application URI in ServerDescription.
                builder.AddDnsName(Environment.MachineName);

                var localAdapterOnlyAddresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                for (int i = 0; i < localAdapterOnlyAddresses.Length; i++)
                {
                    IPAddress ip = localAdapterOnlyAddresses[i];
                    IPAddress resolvedAddress = null;
                    // The address is parsed from its own text. Only addresses that fail to parse
                    // are left out of the certificate.
                    if (!IPAddress.TryParse(ip.ToString(), out resolvedAddress))
                    {
                        continue;
                    }

                    builder.AddIpAddress(resolvedAddress);
                }

                builder.AddUri(new Uri("url:qs:SVOpcUaServer"));
                req.CertificateExtensions.Add(builder.Build());

                // The certificate becomes valid one day before the current UTC time, so small
                // clock differences between client and server do not make it look not yet valid.
                var notBefore = DateTime.UtcNow;
                var notAfter = DateTime.UtcNow;
                notBefore = notBefore.AddDays(-1.0);
                notAfter = notAfter.AddDays(36500.0); // 100 years
                var data = req.CreateSelfSigned(notBefore, notAfter);

                // Going through a PFX export with an empty password gives an X509Certificate2 that
                // carries the private key along with the certificate.
                this.ServerCertificate = new X509Certificate2(data.Export(X509ContentType.Pfx, ""), "", X509KeyStorageFlags.DefaultKeySet);
                var tmpKey = rsa.ExportParameters(true);

                // Save
                System.IO.File.WriteAllText(Kernel.Helpers.Paths.AppendInstallPath(SRV_CERT), UASecurity.ExportPEM(this.ServerCertificate));
                // The certificate is written as PEM text even when it was first loaded from the
                // file it replaces. Exceptions from these writes are not caught, so they leave the
                // constructor.
                System.IO.File.WriteAllText(Kernel.Helpers.Paths.AppendInstallPath(SRV_KEY), UASecurity.ExportRSAPrivateKey(tmpKey));

                // The key is held as an RSACryptoServiceProvider, matching the type used in the
                // load path, so both paths expose the key the same way through
                // ApplicationPrivateKey.
                this.ServerPrivateKey = new RSACryptoServiceProvider();
                this.ServerPrivateKey.ImportParameters(tmpKey);
            }
        }
        #endregion

        /// <summary>
        /// Returns the first IPv4 address that the host name resolves to. IPv6 addresses are
        /// skipped.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // Thrown when the host has no IPv4 address at all.
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }
    }
}
