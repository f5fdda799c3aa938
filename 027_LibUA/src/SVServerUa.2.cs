/*
 * Publishes the runtime tag list as an OPC UA server built on LibUA.Server.Application. The
 * constructor first loads or creates the application certificate and RSA key, then adds a Tags
 * folder under the Objects folder with one variable node per tag in namespace 2, named by the
 * tag's normalized name. Reads, writes and PlayRow each map a node back to a runtime tag by
 * passing the node's display name to TagManager, so that name must keep matching what RetriveTags
 * wrote. Project settings decide which security modes, security policies and user token types the
 * endpoints offer and which logins pass, while history reads answer with a generated series and
 * sample events.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
namespace LibUA
{
    /// <summary>
    /// Overrides the server application's hooks for sessions, endpoints, reads, writes and history.
    /// PlayRow is public and is not called inside this class, so whatever drives monitored-item
    /// updates has to call it after construction.
    /// </summary>
    public class SVServerUa : LibUA.Server.Application
    {

        /// <summary>
        /// Next EventId value for sample events. It starts at 1 and only CreateSampleEvent advances
        /// it, so ids keep rising across all history event reads on this instance.
        /// </summary>
        protected ulong nextEventId;
        /// <summary>
        /// Template built once in the constructor with null discovery URLs;
        /// CreateApplicationDescription copies its fields into a new object per call and fills the
        /// discovery URLs from the request hint.
        /// </summary>
        private LibUA.Core.ApplicationDescription appDescr;
        /// <summary>
        /// The Tags folder object, numeric id 0 in namespace 2. Every tag variable is linked to it
        /// in both directions.
        /// </summary>
        private LibUA.Core.NodeObject nodeTags;
        /// <summary>
        /// Tag variables in the order RetriveTags created them; PlayRow walks this array. It stays
        /// null until RetriveTags has run, which the constructor does before returning.
        /// </summary>
        private LibUA.Core.NodeVariable[] nodesTags;
        /// <summary>
        /// Set by DecideUaBootstrap, from the file on disk or from a freshly generated self-signed
        /// certificate.
        /// </summary>
        private X509Certificate2 appCertificate;
        /// <summary>
        /// Private key paired with appCertificate; DecideUaBootstrap always assigns both together,
        /// in the load path or the generate path.
        /// </summary>
        private RSA appPrivateKey;
        /// <summary>
        /// Handed to the LibUA base class for secure channel work; after a successful constructor
        /// it is never null, because DecideUaBootstrap either loads or creates it.
        /// </summary>
        public override X509Certificate2 ApplicationCertificate
        {
            get { return this.appCertificate; }
        }
        /// <summary>
        /// Key matching ApplicationCertificate, loaded as RSA parameters into an RSACng instance.
        /// </summary>
        public override RSA ApplicationPrivateKey
        {
            get { return this.appPrivateKey; }
        }
        /// <summary>
        /// Maps the raw tag name (not the normalized node name) to the timestamp PlayRow reports
        /// for tags clients may not read. HandleWriteRequest updates it for write-only tags, and
        /// PlayRow adds the current time on first sight, so the timestamp stays fixed between
        /// writes.
        /// </summary>
        Dictionary<string, DateTime> tagTimestamps;
        /// <summary>
        /// History series shared by every history read; built lazily on the first
        /// HandleHistoryReadRequest and never rebuilt.
        /// </summary>
        private List<LibUA.Core.DataValue> nmData;
        /// <summary>
        /// Source of the Severity field in sample events.
        /// </summary>
        protected Random rnd;
        /// <summary>
        /// Order matters: the certificate and key are settled first, then the Tags folder is linked
        /// into the address space, and only then are tag nodes added under it.
        /// </summary>
        public SVServerUa()
        {
            this.tagTimestamps = new Dictionary<string, DateTime>();
            this.rnd = new Random();
            this.nextEventId = 1;
            // Runs before any node is built; if loading the stored certificate or key throws, it
            // generates new ones and writes them to the install path, and any failure there
            // propagates out of this constructor.
            DecideUaBootstrap();
            // Inverse Organizes reference (third argument true) from the Tags folder back to the
            // Objects folder; the matching forward reference is added to the Objects folder two
            // lines below.
            var org = new LibUA.Core.ReferenceNode(new LibUA.Core.NodeId(LibUA.Core.UAConst.Organizes), new LibUA.Core.NodeId(LibUA.Core.UAConst.ObjectsFolder), true);
            // DiscoveryUrls are passed as null here so that CreateApplicationDescription
            // substitutes the endpoint URL a client asked for. The application URI must stay equal
            // to the URI written into generated certificates in DecideUaBootstrap.
            this.appDescr = new LibUA.Core.ApplicationDescription("url:qs:SVOpcUaServer", "http://quamelin.com/", new LibUA.Core.LocalizedText("en-US", "SV Opc Ua Server"), LibUA.Core.ApplicationType.Server, null, null, null);
            // Numeric id 0 in namespace 2 for the folder; tag variables use string ids in the same
            // namespace, so they cannot collide with it.
            this.nodeTags = new LibUA.Core.NodeObject(new LibUA.Core.NodeId(2, 0), new LibUA.Core.QualifiedName("Tags"), new LibUA.Core.LocalizedText("Tags"), new LibUA.Core.LocalizedText("Tags"), 0, 0, 0);
            // Relies on the base class having already placed the Objects folder in
            // AddressSpaceTable; the indexer is used, not TryGetValue, so a missing entry fails
            // here.
            this.AddressSpaceTable[new LibUA.Core.NodeId(LibUA.Core.UAConst.ObjectsFolder)].References.Add(new LibUA.Core.ReferenceNode(new LibUA.Core.NodeId(LibUA.Core.UAConst.Organizes), this.nodeTags.Id, false));
            this.nodeTags.References.Add(org);
            // TryAdd leaves an existing entry with the same id untouched and does not report it.
            this.AddressSpaceTable.TryAdd(this.nodeTags.Id, this.nodeTags);
            // Builds the tag variables now so the address space is complete before any client
            // connects.
            this.RetriveTags();
        }
        /// <summary>
        /// Builds one variable per runtime tag, skipping tags with OPC access 3, and links each one
        /// to the Tags folder with forward and inverse Organizes references. If two tags normalize
        /// to the same name, TryAdd keeps only the first node in the table, but both stay in
        /// nodesTags and both get a folder reference. Each call appends references to the folder
        /// without removing earlier ones.
        /// </summary>
        public void RetriveTags()
        {
            var nodesTagsList = new List<LibUA.Core.NodeVariable>();
            foreach (ITag tag in TagManager.RetrieveAllTags(true))
            {
                LibUA.Core.AccessLevel access;
                string accessName;
                LibUA.Core.NodeVariable newNode;
                // OPC access codes map to node access levels: 1 gives write only, 2 gives read and
                // write, 3 leaves the tag out entirely, and any other value, such as 0, gives read
                // only.
                switch (tag.OPCAccess.ValueInt)
                {
                    case 1:
                        access = LibUA.Core.AccessLevel.CurrentWrite;
                        break;
                    case 2:
                        access = LibUA.Core.AccessLevel.CurrentRead | LibUA.Core.AccessLevel.CurrentWrite;
                        break;
                    case 3:
                        // Skips the whole tag: no node is created, so reads and writes for it fail
                        // the address space lookup.
                        continue;
                    default:
                        access = LibUA.Core.AccessLevel.CurrentRead;
                        break;
                }
                // Every slash left after FormatTagNameNormalCase becomes a dot, so a tag path with
                // two slashes turns into three dot-separated parts. This one string serves as node
                // id, browse name, display name and description.
                accessName = ServiceCommonTypes.Tags.TagKey.FormatTagNameNormalCase(tag.Name.ValueString).Replace("/",".");
                LibUA.Core.NodeId defaultValue;
                // Direct cast: a tag that does not implement ITypeString throws
                // InvalidCastException and stops the whole build.
                var comparable = (ITypeString)tag;
                // Chooses the node data type by comparing the tag's type text with enum names: Bit
                // gives Boolean, Integer gives Int32, Float gives Double, String gives String, and
                // every other type text falls through to DateTime.
                if (comparable.StringType == Kernel.Tag.EnumTagType.Bit.ToString())
                    defaultValue = new LibUA.Core.NodeId(LibUA.Core.UAConst.Boolean);
                else if (comparable.StringType == Kernel.Tag.EnumTagType.Integer.ToString())
                    defaultValue = new LibUA.Core.NodeId(LibUA.Core.UAConst.Int32);
                else if (comparable.StringType == Kernel.Tag.EnumTagType.Float.ToString())
                    defaultValue = new LibUA.Core.NodeId(LibUA.Core.UAConst.Double);
                else if (comparable.StringType == Kernel.Tag.EnumTagType.String.ToString())
                    defaultValue = new LibUA.Core.NodeId(LibUA.Core.UAConst.String);
                else
                    defaultValue = new LibUA.Core.NodeId(LibUA.Core.UAConst.DateTime);
                // The same access value is passed for both access-level arguments, the value rank
                // is scalar, and the data type is the one chosen above. Later lookups go back to
                // the runtime tag through this node's display name.
                newNode = new LibUA.Core.NodeVariable(new LibUA.Core.NodeId(2, accessName), new LibUA.Core.QualifiedName(accessName), new LibUA.Core.LocalizedText(accessName), new LibUA.Core.LocalizedText(accessName), 0, 0, access, access, 0.0, true, defaultValue, LibUA.Core.ValueRank.Scalar);
                nodesTagsList.Add(newNode);
            }
            // Sized to the tags actually kept, so tags with access 3 leave no empty slots.
            this.nodesTags = new LibUA.Core.NodeVariable[nodesTagsList.Count];
            // The folder's type definition is added here rather than in the constructor, so it
            // appears only once RetriveTags runs.
            this.nodeTags.References.Add(new LibUA.Core.ReferenceNode(new LibUA.Core.NodeId(LibUA.Core.UAConst.HasTypeDefinition), new LibUA.Core.NodeId(LibUA.Core.UAConst.FolderType), false));
            for (int i = 0; i < nodesTagsList.Count; i++)
            {
                var n_tag = nodesTagsList[i];
                // Inverse reference from the variable up to the folder; the forward one is added
                // right after, so browsing works in both directions.
                n_tag.References.Add(new LibUA.Core.ReferenceNode(new LibUA.Core.NodeId(LibUA.Core.UAConst.Organizes), this.nodeTags.Id, true));
                this.nodesTags[i] = n_tag;
                this.nodeTags.References.Add(new LibUA.Core.ReferenceNode(new LibUA.Core.NodeId(LibUA.Core.UAConst.Organizes), this.nodesTags[i].Id, false));
                // Registers the node so that reads and writes can find it by NodeId.
                this.AddressSpaceTable.TryAdd(this.nodesTags[i].Id, this.nodesTags[i]);
            }
        }
        /// <summary>
        /// No per-session state is kept; the session object passed to the later hooks is this null.
        /// </summary>
        public override object SessionCreate(Server.Application.SessionCreationInfo sessionInfo)
        {
            return null;
        }
        public override bool SessionValidateClientApplication(object session, LibUA.Core.ApplicationDescription clientApplicationDescription, byte[] clientCertificate, string sessionName)
        {
            return true;
        }
        public override void SessionRelease(object session)
        {

        }
        /// <summary>
        /// Checks the login token in a fixed order. Anonymous tokens pass only if anonymous login
        /// is enabled. Token types other than anonymous and username go to the base class. Username
        /// tokens need the username policy enabled, then pass outright when SecurityOff is empty or
        /// decrypts to true, and otherwise need a matching user from the project settings.
        /// </summary>
        public override bool SessionValidateClientUser(object session, object userIdentityToken)
        {
            string clientUserName;
            string clientPass;
            if (userIdentityToken is LibUA.Core.UserIdentityAnonymousToken)
            {
                // The settings flag alone decides anonymous access; the security mode of the
                // channel is not consulted here.
                return IsSecurityPolicyAllowed("Anonymous");
            }
            if (!(userIdentityToken is LibUA.Core.UserIdentityUsernameToken))
            {
                // Any token type other than anonymous or username is left to the base
                // implementation.
                return base.SessionValidateClientUser(session, userIdentityToken);
            }
            if (!IsSecurityPolicyAllowed("UsernamePassword"))
            {
                return false;
            }
            // An empty SecurityOff setting counts as security off, so any username and password
            // pass. If the decrypted text is not a boolean literal, Convert.ToBoolean throws a
            // FormatException.
            if (string.IsNullOrEmpty(ProjectSettingsHandler.SecurityOff) || Convert.ToBoolean(PermissionConfig._crypt.Decrypt(ProjectSettingsHandler.SecurityOff)))
            {
                return true;
            }
            clientUserName = (userIdentityToken as LibUA.Core.UserIdentityUsernameToken).Username;
            // The password bytes from the token are decoded as ASCII text before being handed to
            // IsPasswordCorrect.
            clientPass = Encoding.ASCII.GetString((userIdentityToken as LibUA.Core.UserIdentityUsernameToken).PasswordHash);
            // User names are compared case-insensitively through ToUpper. Several users with the
            // same name are each tried until one accepts the password.
            foreach (User user in ProjectSettingsHandler.Users)
            {
                if (user.Name.ToUpper().Equals(clientUserName.ToUpper()))
                {
                    if (user.IsPasswordCorrect(clientPass))
                    {
                        return true;
                    }
                }
            }
            // Reached when no user matches or the user list is empty.
            return false;
        }
        
      
        /// <summary>
        /// Translates a token type name into its enable flag from the project settings; any name
        /// other than the two handled here counts as allowed.
        /// </summary>
        private bool IsSecurityPolicyAllowed(string policyName)
        {
            switch (policyName)
            {
                case "Anonymous":
                    return ProjectSettingsHandler.OpcUaAnonymous;
                case "UsernamePassword":
                    return ProjectSettingsHandler.OpcUaUsernamePassword;
            }
            return true;
        }
        /// <summary>
        /// The setting is split on commas with no trimming and matched case-sensitively, so "None,
        /// Sign" yields " Sign", which does not match "Sign".
        /// </summary>
        private bool IsSecurityModeAllowed(string modeName)
        {
            var modesArray = new List<string>(ProjectSettingsHandler.OpcUaSecurityModes.Split(','));
            return modesArray.Contains(modeName);
        }

        /// <summary>
        /// Same split-and-match rule as IsSecurityModeAllowed, applied to the security policy list;
        /// a policy listed here enables it under both Sign and SignAndEncrypt.
        /// </summary>
        private bool IsSecurityModePolicyAllowed(string policyName)
        {
            var policyArray = new List<string>(ProjectSettingsHandler.OpcUaSecurityPolicies.Split(','));
            return policyArray.Contains(policyName);
        }
        /// <summary>
        /// Returns at most eleven endpoints, in order: one None endpoint, then Sign and
        /// SignAndEncrypt endpoints for each enabled policy. Policy names map to
        /// SLSecurityPolicyUris indexes 3, 2, 4, 5 and 6; index 1 serves the None endpoint and the
        /// anonymous token. Each endpoint offers both token policies, ids "0" and "1", when both
        /// token types are allowed, only the anonymous one when only that is allowed, and otherwise
        /// only the username policy, in which case SessionValidateClientUser turns down logins if
        /// username login is disabled too.
        /// </summary>
        public override IList<LibUA.Core.EndpointDescription> GetEndpointDescriptions(string endpointUrlHint)
        {
            // Mode names are literal strings, including "Sign&Encrypt", and must be spelled the
            // same way in the OpcUaSecurityModes setting.
            var isSecurityNone = IsSecurityModeAllowed("None");
            var isSecuritySign = IsSecurityModeAllowed("Sign");
            var isSecuritySignAndEncrypt = IsSecurityModeAllowed("Sign&Encrypt");

            var isSecAnony = IsSecurityPolicyAllowed("Anonymous");
            var isSecUserPass = IsSecurityPolicyAllowed("UsernamePassword");

            // The certificate is exported once as DER bytes and shared by every endpoint built
            // below.
            var certByteArr = ApplicationCertificate.Export(X509ContentType.Cert);
            // This local shadows the appDescr field; it carries the discovery URL taken from the
            // hint.
            var appDescr = CreateApplicationDescription(endpointUrlHint);

            var endPointDescrList = new List<LibUA.Core.EndpointDescription>();
            // The None endpoint uses policy index 1 for the channel, while its username token
            // policy names index 4.
            if (isSecurityNone)
            {
                var endpointDescrNone = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.None,
                                LibUA.Core.Types.SLSecurityPolicyUris[1],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                endPointDescrList.Add(endpointDescrNone);
            }

            // The Sign endpoints are checked in the order Basic128Rsa15, Basic256, Basic256Sha256,
            // Aes128Sha256RsaOaep, Aes256Sha256RsaPss. The first three give the username token
            // policy index 4, and the two Aes policies use their own index.
            if (isSecuritySign)
            {
                if (IsSecurityModePolicyAllowed("Basic128Rsa15"))
                {
                    var endpointDescrSign1 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.Sign,
                                LibUA.Core.Types.SLSecurityPolicyUris[3],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrSign1);
                }
                if (IsSecurityModePolicyAllowed("Basic256"))
                {
                    var endpointDescrSign2 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.Sign,
                                LibUA.Core.Types.SLSecurityPolicyUris[2],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrSign2);

                }
                if (IsSecurityModePolicyAllowed("Basic256Sha256"))
                {
                    var endpointDescrSign3 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.Sign,
                                LibUA.Core.Types.SLSecurityPolicyUris[4],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrSign3);
                }
                if (IsSecurityModePolicyAllowed("Aes128Sha256RsaOaep"))
                {
                    var endpointDescrSign4 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.Sign,
                                LibUA.Core.Types.SLSecurityPolicyUris[5],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[5])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[5])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrSign4);
                }
                if (IsSecurityModePolicyAllowed("Aes256Sha256RsaPss"))
                {
                    var endpointDescrSign5 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.Sign,
                                LibUA.Core.Types.SLSecurityPolicyUris[6],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[6])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[6])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrSign5);
                }



            }

            // SignAndEncrypt repeats the Sign block with the same policy checks and indexes,
            // changing only the message security mode.
            if (isSecuritySignAndEncrypt)
            {

                if (IsSecurityModePolicyAllowed("Basic128Rsa15"))
                {
                    var endpointDescrEncrypt1 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.SignAndEncrypt,
                                LibUA.Core.Types.SLSecurityPolicyUris[3],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrEncrypt1);
                }
                if (IsSecurityModePolicyAllowed("Basic256"))
                {
                    var endpointDescrEncrypt2 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.SignAndEncrypt,
                                LibUA.Core.Types.SLSecurityPolicyUris[2],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrEncrypt2);
                }
                if (IsSecurityModePolicyAllowed("Basic256Sha256"))
                {
                    var endpointDescrEncrypt3 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.SignAndEncrypt,
                                LibUA.Core.Types.SLSecurityPolicyUris[4],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[4])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrEncrypt3);
                }
                if (IsSecurityModePolicyAllowed("Aes128Sha256RsaOaep"))
                {
                    var endpointDescrEncrypt4 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.SignAndEncrypt,
                                LibUA.Core.Types.SLSecurityPolicyUris[5],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[5])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[5])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrEncrypt4);
                }
                if (IsSecurityModePolicyAllowed("Aes256Sha256RsaPss"))
                {
                    var endpointDescrEncrypt5 = new LibUA.Core.EndpointDescription(endpointUrlHint, appDescr, certByteArr,
                                LibUA.Core.MessageSecurityMode.SignAndEncrypt,
                                LibUA.Core.Types.SLSecurityPolicyUris[6],
                                (isSecAnony && isSecUserPass) ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1]),
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[6])
                                } : isSecAnony ? new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("0", LibUA.Core.UserTokenType.Anonymous, null, null, LibUA.Core.Types.SLSecurityPolicyUris[1])
                                } : new LibUA.Core.UserTokenPolicy[] {
                                    new LibUA.Core.UserTokenPolicy("1", LibUA.Core.UserTokenType.UserName, null, null, LibUA.Core.Types.SLSecurityPolicyUris[6])
                                },
                                "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                                0);
                    endPointDescrList.Add(endpointDescrEncrypt5);
                }
            }
            // Empty when no configured mode name matches, in which case clients see no endpoints
            // at all.
            return endPointDescrList;
        }
        /// <summary>
        /// Builds the description fresh for each request so that the hint never changes the shared
        /// template.
        /// </summary>
        public override LibUA.Core.ApplicationDescription GetApplicationDescription(string endpointUrlHint)
        {
            return CreateApplicationDescription(endpointUrlHint);
        }
        /// <summary>
        /// Discovery URLs come from the template when it has them; since the constructor leaves
        /// them null, the hint is used, and an empty or null hint leaves them null.
        /// </summary>
        private LibUA.Core.ApplicationDescription CreateApplicationDescription(string endpointUrlHint)
        {
            string[] discoveryUrls = this.appDescr.DiscoveryUrls;
            if (discoveryUrls == null && !string.IsNullOrEmpty(endpointUrlHint))
                discoveryUrls = new string[] { endpointUrlHint };

            return new LibUA.Core.ApplicationDescription(this.appDescr.ApplicationUri, this.appDescr.ProductUri, this.appDescr.ApplicationName, this.appDescr.Type, this.appDescr.GatewayServerUri, this.appDescr.DiscoveryProfileUri, discoveryUrls);
        }
        /// <summary>
        /// Maps tag quality to a status code: 192 gives 0, 8 and 4 each have their own nonzero
        /// code, and every other quality, for example 0, gets the fallback code.
        /// </summary>
        public uint GetStatusFromTagQuality(int quality)
        {
            switch (quality)
            {
                case 192:
                    return 0;
                case 8:
                    return 2156527616;
                case 4:
                    return 2156462080;
                default:
                    return 2147549184;
            }
        }
        /// <summary>
        /// Only namespace 2 is handled here. The node is found in AddressSpaceTable and its display
        /// name is used to fetch the live tag, and the result carries the tag's value, a status
        /// code from its quality, the tag timestamp as source time and local DateTime.Now as server
        /// time. When no tag matches the display name, which includes the Tags folder unless a tag
        /// is named Tags, a warning is logged and the base handler answers.
        /// </summary>
        protected override LibUA.Core.DataValue HandleReadRequestInternal(string clientId, LibUA.Core.NodeId id)
        {
            string message;
            string msg;
            ITag tag;
            if (id.NamespaceIndex == 2)
            {
                LibUA.Core.Node node;
                if (!AddressSpaceTable.TryGetValue(id, out node))
                {
                    // Ids in namespace 2 that are not in the table go straight to the base handler
                    // without logging anything.
                    return base.HandleReadRequestInternal(clientId, id);
                }
                tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text) as ITag;
                if (tag != null)
                {
                    message = String.Format(StringTable.OpcUaServer_Read, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Developer, RuntimeSource.OpcUaServer, message);
                    return new LibUA.Core.DataValue(tag.Value.Value, GetStatusFromTagQuality(tag.Quality.ValueInt), tag.Timestamp.ValueDateTime, System.DateTime.Now);
                }
                msg = string.Format(StringTable.OpcUaServer_Read_Error_NotFound, id, clientId);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.OpcUaServer, msg);
            }
            return base.HandleReadRequestInternal(clientId, id);
        }


        /// <summary>
        /// Returns one status per input item, in the same order, and an empty array for an empty
        /// request. An item is accepted only if it is in namespace 2, exists in the address space,
        /// resolves to a runtime tag and has OPC access 1 or 2; every rejection gets the same
        /// nonzero code and moves on to the next item, so a single write request can partly
        /// succeed.
        /// </summary>
        public override uint[] HandleWriteRequest(object session, string clientId, LibUA.Core.WriteValue[] writeValues)
        {
            string message;
            string msg;
            uint[] results;
            ITag tag;
            results = new uint[writeValues.Length];
            for (int i = 0; i < writeValues.Length; i++)
            {
                LibUA.Core.WriteValue item = writeValues[i];
                // Items outside namespace 2 are turned down here; writes to nodes in other
                // namespaces are not passed to the base class.
                if (item.NodeId.NamespaceIndex != 2)
                {
                    results[i] = 2151350272;
                    continue;
                }
                LibUA.Core.Node node;
                if (!AddressSpaceTable.TryGetValue(item.NodeId, out node))
                {
                    results[i] = 2151350272;
                    continue;
                }
                tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text) as ITag;
                if (tag == null)
                {
                    msg = string.Format(StringTable.OpcUaServer_Write_Error_NotFound, item.NodeId, clientId);
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.OpcUaServer, msg);
                    results[i] = 2151350272;
                    continue;
                }
                // Checks the tag's current access setting rather than the node's access level
                // fixed in RetriveTags, so a change to the tag at run time takes effect here at
                // once.
                if (tag.OPCAccess.ValueInt != 1 && tag.OPCAccess.ValueInt != 2)
                {
                    msg = string.Format(StringTable.OpcUaServer_Write_Error_Access, tag.Name.Value, clientId);
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.OpcUaServer, msg);
                    results[i] = 2151350272;
                    continue;
                }
                // The client's object is assigned as is; any conversion to the tag's type is left
                // to the tag's Value setter.
                tag.Value.Value = item.Value.Value;
                if (tag.OPCAccess.ValueInt == 1)
                {
                    // For write-only tags the tag timestamp, read after the assignment, is stored
                    // so that PlayRow reports it alongside the placeholder value.
                    this.tagTimestamps[tag.Name.ValueString] = tag.Timestamp.ValueDateTime;
                }

                // Zero marks a successful item; it is set before logging, so a logging failure
                // would throw out of the whole request.
                results[i] = 0;
                message = string.Format(StringTable.OpcUaServer_Write, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Developer, RuntimeSource.OpcUaServer, message);
            }
            return results;
        }
        /// <summary>
        /// Answers raw history reads with the same generated series for every node id. Matching
        /// values lie between StartTime, inclusive, and EndTime, exclusive; the continuation offset
        /// skips that many matches and every remaining match is appended, with no cap applied here.
        /// Example: if the series starts at hour 0 and a request asks for hours 3 to 6 with offset
        /// 1, indexes 3, 4 and 5 match, 3 is skipped, and 4 and 5 are returned. Other detail types
        /// get a nonzero code.
        /// </summary>
        public override uint HandleHistoryReadRequest(object session, object readDetails, LibUA.Core.HistoryReadValueId id, LibUA.Server.ContinuationPointHistory continuationPoint, List<LibUA.Core.DataValue> results, ref int? offsetContinueFit)
        {
            // Built once on first use and kept for the life of the server: 100000 points, one hour
            // apart.
            if (this.nmData == null)
            {
                this.nmData = new List<LibUA.Core.DataValue>();
                System.DateTime date = new System.DateTime(2015, 12, 1);
                for (int i = 0; i < 100000; i++)
                {
                    // Each value is sin(0.3i) + 0.5·cos(0.17i) + 0.25·sin(0.087i); for i = 0 that
                    // is 0 + 0.5 + 0 = 0.5. The status is Good, the source timestamp is set and
                    // the server timestamp is left empty.
                    this.nmData.Add(new LibUA.Core.DataValue(Math.Sin(((double)i) * 0.3) + Math.Cos(((double)i) * 0.17) * 0.5 + Math.Sin(((double)i) * 0.087) * 0.25, new LibUA.Core.StatusCode?(LibUA.Core.StatusCode.Good), new System.DateTime?(date), new DateTime?()));
                    date = date.AddHours(1);
                }
            }
            // Without a valid continuation point, reading starts from the first match in range.
            int offset = continuationPoint.IsValid ? continuationPoint.Offset : 0;
            if (readDetails is LibUA.Core.ReadRawModifiedDetails)
            {
                LibUA.Core.ReadRawModifiedDetails details = readDetails as LibUA.Core.ReadRawModifiedDetails;
                // The bound is the same fixed count used when building nmData, so it always covers
                // the whole list.
                for (int j = 0; j < 100000; j++)
                {
                    LibUA.Core.DataValue item = this.nmData[j];
                    if ((item.SourceTimestamp >= details.StartTime) && (item.SourceTimestamp < details.EndTime))
                    {
                        if (offset > 0)
                        {
                            offset--;
                        }
                        else
                        {
                            results.Add(item);
                        }
                    }
                }
                return 0;
            }
            return 2154954752;
        }

        /// <summary>
        /// For ReadEventDetails, produces five sample events one minute apart starting at
        /// StartTime, whatever the EndTime, node id or continuation point, and projects each one
        /// through the request's select clauses. Other detail types get a nonzero code.
        /// </summary>
        public override uint HandleHistoryEventReadRequest(object session, object readDetails, LibUA.Core.HistoryReadValueId id, LibUA.Server.ContinuationPointHistory continuationPoint, List<object[]> results)
        {
            if (readDetails is LibUA.Core.ReadEventDetails)
            {
                LibUA.Core.ReadEventDetails details = readDetails as LibUA.Core.ReadEventDetails;
                System.DateTime startTime = details.StartTime;
                for (int i = 0; i < 5; i++)
                {
                    LibUA.Core.EventNotification notification = this.CreateSampleEvent(startTime);
                    // MatchFilterClauses turns each event into one row with a value per select
                    // clause.
                    results.Add(LibUA.Server.NetDispatcher.MatchFilterClauses(details.SelectClauses, notification));
                    startTime = startTime.AddMinutes(1);
                }
                return 0;
            }
            return 2154954752;
        }
        /// <summary>
        /// Builds an alarm-like event whose fields are addressed by browse paths, such as
        /// ActiveState followed by Id. Each call uses up one EventId, and Severity is a random
        /// value from 0 to 999, since rnd.Next() is never negative and is reduced modulo 1000.
        /// </summary>
        private LibUA.Core.EventNotification CreateSampleEvent(System.DateTime t)
        {
            return new LibUA.Core.EventNotification(new LibUA.Core.EventNotification.Field[] { new LibUA.Core.EventNotification.Field { 
                                // Post-increment: the event takes the current counter value and
                                // the counter then advances, so the first event has id 1.
                                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("EventId") }),
                                Value = nextEventId++
                            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("EventType") }),
                Value = new LibUA.Core.NodeId(LibUA.Core.UAConst.ExclusiveLevelAlarmType)
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("SourceName") }),
                Value = "Source name"
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("Time") }),
                Value = t
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("Message") }),
                Value = new LibUA.Core.LocalizedText("Event message")
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("Severity") }),
                Value = (ushort) (this.rnd.Next() % 0x3e8)
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("ActiveState") }),
                Value = new LibUA.Core.LocalizedText("Active")
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("ActiveState"), new LibUA.Core.QualifiedName("Id") }),
                Value = true
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("ActiveState"), new LibUA.Core.QualifiedName("EffectiveDisplayName") }),
                Value = new LibUA.Core.LocalizedText("Alarm active")
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("AckedState") }),
                Value = new LibUA.Core.LocalizedText("Acknowledged")
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("AckedState"), new LibUA.Core.QualifiedName("Id") }),
                Value = true
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("Retain") }),
                Value = true
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("ConditionName") }),
                Value = "Sample alarm"
            }, new LibUA.Core.EventNotification.Field { 
                Operand = new LibUA.Core.SimpleAttributeOperand(LibUA.Core.NodeId.Zero, new LibUA.Core.QualifiedName[] { new LibUA.Core.QualifiedName("ConditionType") }, LibUA.Core.NodeAttribute.NodeId, null),
                Value = LibUA.Core.NodeId.Zero
            } }
            );
        }
        /// <summary>
        /// Pushes one data change per tag node through MonitorNotifyDataChange. Tags with access 0
        /// or 2 report their live value with Good status and their own timestamp; every other
        /// access value, including write-only 1, reports a typed placeholder with BadNotReadable
        /// and the timestamp remembered in tagTimestamps. Nodes whose tag lookup fails are skipped.
        /// It needs RetriveTags to have filled nodesTags, which the constructor ensures.
        /// </summary>
        public void PlayRow()
        {
            LibUA.Core.NodeVariable[] array = this.nodesTags;
            for (int i = 0; i < array.Length; i++)
            {
                LibUA.Core.NodeVariable n_tag = array[i];
                ITag tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(n_tag.DisplayName.Text) as ITag;
                if (tag == null)
                {
                    continue;
                }
                object value;
                LibUA.Core.StatusCode status;
                DateTime timestamp;
                // Only access 0 and 2 publish the real value here, although RetriveTags gave read
                // access to every code other than 1, 2 and 3.
                if (tag.OPCAccess.ValueInt == 0 || tag.OPCAccess.ValueInt == 2)
                {
                    value = tag.Value.Value;
                    status = LibUA.Core.StatusCode.Good;
                    timestamp = tag.Timestamp.ValueDateTime;
                }
                else
                {
                    // On the first call the current time is stored, so later calls repeat the same
                    // timestamp until a write replaces it.
                    if (!this.tagTimestamps.TryGetValue(tag.Name.ValueString, out timestamp))
                    {
                        timestamp = DateTime.Now;
                        this.tagTimestamps.Add(tag.Name.ValueString, timestamp);
                    }
                    status = LibUA.Core.StatusCode.BadNotReadable;
                    // Placeholders follow the tag type: an empty string, false, or the start of
                    // 1970 for DateTime, and a boxed int 0 for every other type, Float included.
                    switch (tag.Type)
                    {
                        case Kernel.Tag.EnumTagType.String:
                            value = "";
                            break;
                        case Kernel.Tag.EnumTagType.Bit:
                            value = false;
                            break;
                        case Kernel.Tag.EnumTagType.DateTime:
                            value = new DateTime(1970, 1, 1);
                            break;
                        default:
                            value = 0;
                            break;
                    }
                }
                // The server timestamp is left empty; only the source timestamp is set.
                LibUA.Core.DataValue dv = new LibUA.Core.DataValue(value, new System.Nullable<LibUA.Core.StatusCode>(status), new System.Nullable<System.DateTime>(timestamp), new System.Nullable<System.DateTime>());
                this.MonitorNotifyDataChange(n_tag.Id, dv);
            }
        }

        /// <summary>
        /// Loads the certificate and PEM private key from the install path. If either step throws,
        /// for any reason, it generates a new 4096-bit self-signed certificate and key and
        /// overwrites both files, so a damaged key file also replaces a valid certificate.
        /// Exceptions thrown while generating or writing propagate to the constructor.
        /// </summary>
        private void DecideUaBootstrap()
        {
            var dbPath = "SV ServerCert.der";
            var keyPath = "SV ServerKey.pem";
            try
            {
                this.appCertificate = new X509Certificate2(Kernel.Helpers.Paths.AppendInstallPath(dbPath));
                RSAParameters keyParam;
                // RSACng is the Windows CNG implementation, so this path and the fallback both
                // need Windows.
                this.appPrivateKey = new RSACng();
                keyParam = UASecurity.ImportRSAPrivateKey(File.ReadAllText(Kernel.Helpers.Paths.AppendInstallPath(keyPath)));
                this.appPrivateKey.ImportParameters(keyParam);

            }
            catch
            {

                // UseSemicolons makes the semicolon the RDN separator, splitting this string into
                // CN and OU parts.
                var subjectName = new X500DistinguishedName("CN=SV Server certificate;OU=Quamelin Smart View", X500DistinguishedNameFlags.UseSemicolons);

                // The subject alternative names cover the machine name, every address the host
                // resolves to, and the application URI.
                SubjectAlternativeNameBuilder san = new SubjectAlternativeNameBuilder();
                san.AddDnsName(System.Environment.MachineName);
                // DNS resolution can throw inside this catch block, and that exception leaves the
                // constructor.
                IPAddress[] addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                for (int i = 0; i < addresses.Length; i++)
                {
                    IPAddress address = addresses[i];
                    IPAddress interAddress = null;
                    // Each address is parsed back from its own text; an entry whose text does not
                    // parse is skipped instead of failing the certificate.
                    if (!IPAddress.TryParse(address.ToString(), out interAddress))
                    {
                        continue;
                    }

                    san.AddIpAddress(interAddress);
                }

                // This URI must stay identical to the ApplicationUri in the constructor's
                // appDescr, because OPC UA clients compare the two.
                san.AddUri(new Uri("url:qs:SVOpcUaServer"));

                // The generated key is disposed at the end of the block, so its parameters are
                // exported below while it is still alive.
                using (RSA generatedKey = RSA.Create(4096))
                {
                    var appCertReq = new CertificateRequest(subjectName, generatedKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    appCertReq.CertificateExtensions.Add(san.Build(false));
                    // Marks the certificate as an end entity, not a CA, with no path length limit;
                    // the extension is not critical.
                    appCertReq.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                    appCertReq.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(appCertReq.PublicKey, false));
                    // The key usage allows signing and both kinds of encipherment; the extension
                    // is marked not critical.
                    appCertReq.CertificateExtensions.Add(new X509KeyUsageExtension(
                        X509KeyUsageFlags.DataEncipherment
                        | X509KeyUsageFlags.KeyEncipherment
                        | X509KeyUsageFlags.NonRepudiation
                        | X509KeyUsageFlags.DigitalSignature,
                        false));
                    // The final true marks the enhanced key usage extension as critical.
                    appCertReq.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection() {
                            new Oid("1.3.6.1.5.5.7.3.8"), // timeStamping
                            new Oid("1.3.6.1.5.5.7.3.1"), // serverAuth
                            new Oid("1.3.6.1.5.5.7.3.2"), // clientAuth
                            new Oid("1.3.6.1.5.5.7.3.3"), // codeSigning
                            new Oid("1.3.6.1.5.5.7.3.4"), // emailProtection
                            new Oid("1.3.6.1.5.5.7.3.8"), // timeStamping
                            new Oid("1.3.6.1.5.5.7.3.9"), // OCSPSigning
                        }, true));

                    // Valid from one day before now, so a peer whose clock runs slightly behind
                    // still accepts it, until 36500 days ahead, about a hundred years.
                    X509Certificate2 appCert = appCertReq.CreateSelfSigned(new DateTimeOffset(DateTime.UtcNow.AddDays(-1.0)), new DateTimeOffset(DateTime.UtcNow.AddDays(36500.0)));

                    // The certificate kept in the field is a new instance rebuilt from a PFX
                    // export of appCert with an empty password.
                    this.appCertificate = new X509Certificate2(appCert.Export(X509ContentType.Pfx, ""), "", X509KeyStorageFlags.DefaultKeySet);
                    // The true argument includes the private parts, which are needed both for the
                    // PEM file and for the RSACng copy.
                    RSAParameters keyParam = generatedKey.ExportParameters(true);
                    // Both writes overwrite existing files; if either one throws, the constructor
                    // fails and later starts generate again.
                    File.WriteAllText(Kernel.Helpers.Paths.AppendInstallPath(dbPath), UASecurity.ExportPEM(this.appCertificate));
                    File.WriteAllText(Kernel.Helpers.Paths.AppendInstallPath(keyPath), UASecurity.ExportRSAPrivateKey(keyParam));
                    // The server keeps its own RSACng copy built from the exported parameters,
                    // which stays usable after generatedKey is disposed.
                    this.appPrivateKey = new RSACng();
                    this.appPrivateKey.ImportParameters(keyParam);
                }
            }
        }
        /// <summary>
        /// Returns the text of the first IPv4 address in the host entry's address order and throws
        /// when the host has none.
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
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }



      
    }
}
