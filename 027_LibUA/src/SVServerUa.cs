/*
 * Publishes the host application's runtime tags as variables of an OPC UA server derived from
 * LibUA's Server.Application. The constructor first loads or creates the certificate and RSA key.
 * It then builds the application description, hangs a "Tags" object in namespace 2 under the
 * standard Objects folder, and calls RetriveTags to add one NodeVariable per exposed tag. Reads,
 * writes and PlayRow map each node back to its runtime tag through the node's display name, and
 * VariableLastTimeStamp carries write timestamps from HandleWriteRequest to PlayRow. Project
 * settings decide which endpoints are advertised and which user logins are accepted. History reads
 * return generated sample data and events rather than stored tag history.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite.Internationalization;
using ConfigSuite.Messaging;
using ConfigSuite.Security;
using ConfigSuite.Model;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Tag;
using LibUA;
using LibUA.Core;
using ServiceCommonTypes.Tags;
using static System.Convert;
using static Kernel.Tag.TagManager;
using static Kernel.Helpers.RuntimeLogger;
using static ConfigSuite.Security.PermissionConfig;
using Kernel.Messages;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
    /// Sample UA server
    public class SVServerUa : LibUA.Server.Application
    {
        /// <summary>
        /// Template description built once in the constructor; its DiscoveryUrls is null, so
        /// GetEndpointAppDesc fills in the caller's endpoint URL on every request without changing
        /// this instance.
        /// </summary>
        ApplicationDescription appdesc;
        /// <summary>
        /// Object node with numeric id 0 in namespace 2 that organizes every tag variable;
        /// RetriveTags adds its type definition and child references after the constructor
        /// registers it.
        /// </summary>
        NodeObject TagsFolderNode;
        /// <summary>
        /// Filled by RetriveTags in the same order as the tag list it builds; PlayRow walks this
        /// array, so it must be assigned before PlayRow is called.
        /// </summary>
        NodeVariable[] TagNodes;
        /// <summary>
        /// Certificate set by LoadOrCreateCertificate, returned through ApplicationCertificate and
        /// exported as DER into every endpoint description.
        /// </summary>
        X509Certificate2 appCert;
        /// <summary>
        /// RSA key that matches appCert, set on both the load path and the create path of
        /// LoadOrCreateCertificate.
        /// </summary>
        RSA privKey;
        /// <summary>
        /// Only source of the random Severity value in generated event notifications.
        /// </summary>
        protected Random rnd;
        /// <summary>
        /// Event id counter that starts at 1 and grows by one per generated event notification, so
        /// ids from separate history reads keep increasing and don't repeat.
        /// </summary>
        protected ulong nextEventId;
        /// <summary>
        /// Keyed by the runtime tag name (tag.Name.ValueString), not by the node name.
        /// HandleWriteRequest stores the timestamp of the last write to a write-only tag here, and
        /// PlayRow reads it back or seeds it with the current time.
        /// </summary>
        private Dictionary<string, DateTime> VariableLastTimeStamp;
        /// <summary>
        /// Null until the first raw history read, which fills it with 100000 generated samples that
        /// all later history reads reuse.
        /// </summary>
        private List<DataValue> HistorySamples;

        public override X509Certificate2 ApplicationCertificate => appCert;
        public override RSA ApplicationPrivateKey => privKey;

        /// <summary>
        /// The order of steps matters: the certificate must exist before endpoints can be
        /// described, and the folder node must be in the address space before RetriveTags adds
        /// references to and from it.
        /// </summary>
        public SVServerUa()
            : base()
        {
            VariableLastTimeStamp = new Dictionary<string, DateTime>();
            rnd = new Random();
            nextEventId = 1;

            LoadOrCreateCertificate();

            // Passes null for the gateway URI, discovery profile URI and discovery URLs; the
            // application URI must equal the URI that LoadOrCreateCertificate puts in a new
            // certificate's subject alternative name.
            appdesc = new ApplicationDescription(
                "url:qs:SVOpcUaServer",
                "http://quamelin.example/",
               new LocalizedText(
                    "en-US",
                    "SV Opc Ua Server"),
                ApplicationType.Server,
                null, null, null);

            // We need to add an object
            TagsFolderNode = new NodeObject(new NodeId(2, 0u), new QualifiedName("Tags"), new LocalizedText("Tags"), new LocalizedText("Tags"), 0, 0, 0);
            // Builds a second NodeId equal in value to TagsFolderNode.Id, so the Objects folder's
            // forward reference points at the same node that is registered below.
            var oid = new NodeId(2, 0u);

            // Add the root Objects references to object we just created
            AddressSpaceTable[new NodeId(UAConst.ObjectsFolder)].References.Add(
                new ReferenceNode(new NodeId(UAConst.Organizes), oid, false));

            // And the reverse
            TagsFolderNode.References.Add(
                new ReferenceNode(new NodeId(UAConst.Organizes), new NodeId(UAConst.ObjectsFolder), true));

            // TryAdd leaves any node already stored under this id in place and just returns false,
            // so the reference added above would then point at that other node.
            AddressSpaceTable.TryAdd(TagsFolderNode.Id, TagsFolderNode);

            // Builds the tag variables now, so the address space is complete as soon as the
            // constructor returns.
            RetriveTags();
        }


        /// <summary>
        /// Turns every tag returned by the tag manager into a scalar NodeVariable in namespace 2
        /// and links each one both ways with TagsFolderNode. Each call appends the folder's
        /// type-definition reference and child references again.
        /// </summary>
        public void RetriveTags()
        {
            var tagNodesList = new List<NodeVariable>();

            foreach (var tag in Kernel.Tag.TagManager.RetrieveAllTags(true))
            {
                // Tags whose OPC access setting is 3 get no node at all, so clients can neither
                // browse, read, write nor receive updates for them.
                if (tag.OPCAccess.ValueInt == 3) continue;

                NodeId varType;
                NodeVariable _node;

                AccessLevel variableAccessLevel;

                // Access setting 1 gives write-only, 2 gives read and write, and any other value
                // (0 included) gives read-only. For example, a tag with setting 2 gets CurrentRead
                // | CurrentWrite. The same codes later decide writes in HandleWriteRequest and
                // placeholder values in PlayRow.
                if (tag.OPCAccess.ValueInt == 1)
                {
                    variableAccessLevel = AccessLevel.CurrentWrite;
                }
                else if (tag.OPCAccess.ValueInt == 2)
                {
                    variableAccessLevel = AccessLevel.CurrentRead | AccessLevel.CurrentWrite;
                }
                else
                {
                    variableAccessLevel = AccessLevel.CurrentRead;
                }

                // Compares the tag's type string against the enum member names: Integer becomes
                // Int32, Float becomes Double, String stays String, Logical becomes Boolean, and
                // any other string falls through to DateTime.
                if (((ITypeString)tag).StringType == EnumTagType.Integer.ToString())
                {
                    varType = new NodeId(UAConst.Int32);

                }
                else if (((ITypeString)tag).StringType == EnumTagType.Float.ToString())
                {
                    varType = new NodeId(UAConst.Double);

                }
                else if (((ITypeString)tag).StringType == EnumTagType.String.ToString())
                {
                    varType = new NodeId(UAConst.String);

                }
                else if (((ITypeString)tag).StringType == EnumTagType.Logical.ToString())
                {
                    varType = new NodeId(UAConst.Boolean);

                }
                else
                {
                    varType = new NodeId(UAConst.DateTime);
                }

                // This one string is used as the node's id, browse name and display name. Reads,
                // writes and PlayRow later pass the display name to GetRuntimeTagFromTagName, so
                // it must still resolve to the tag after slashes become dots; for example,
                // "Area/Pump1" turns into "Area.Pump1" if the formatting leaves the rest
                // unchanged.
                string varName = TagKey.FormatTagNameNormalCase(tag.Name.ValueString).Replace('/', '.');

                // String NodeId in namespace 2 built from varName; the computed access level is
                // passed for both access-level arguments, and the value rank is scalar with the
                // data type chosen above.
                _node = new NodeVariable(
                    new NodeId(2, varName),
                    new QualifiedName(varName),
                    new LocalizedText(varName),
                    new LocalizedText(varName),
                    0,
                    0,                
                    variableAccessLevel,
                    variableAccessLevel,
                    0.0,
                    true,
                    varType,
                    ValueRank.Scalar                
                    );

                tagNodesList.Add(_node);
            }

            // Sized to the number of tags that passed the access filter; with no such tags it is
            // an empty array and PlayRow does nothing.
            TagNodes = new NodeVariable[tagNodesList.Count];

            // Marks the Tags object as a folder by giving it a HasTypeDefinition reference to
            // FolderType.
            TagsFolderNode.References.Add(
                new ReferenceNode(new NodeId(UAConst.HasTypeDefinition), new NodeId(UAConst.FolderType), false));

           // Registers each variable and adds a forward Organizes reference from the folder plus
           // an inverse one (true flag) back to it. If two tags produce the same varName, TryAdd
           // keeps the first node in the table, but the second one still appears in TagNodes and
           // in the folder's references.
           for (int i = 0; i < tagNodesList.Count; i++)
            {
                var tn = tagNodesList[i];
                TagNodes[i] = tn;
                AddressSpaceTable.TryAdd(TagNodes[i].Id, TagNodes[i]);
                TagsFolderNode.References.Add(
                    new ReferenceNode(new NodeId(UAConst.Organizes), TagNodes[i].Id, false));
                TagNodes[i].References.Add(
                    new ReferenceNode(new NodeId(UAConst.Organizes), TagsFolderNode.Id, true));
            }
        }

        /// <summary>
        /// No per-session state is kept; the null returned here is the session object LibUA passes
        /// to the later session callbacks.
        /// </summary>
        public override object SessionCreate(SessionCreationInfo sessionInfo)
        {
            return null;
        }

        /// <summary>
        /// Accepts every client application, whatever its description or certificate.
        /// </summary>
        public override bool SessionValidateClientApplication(object session, ApplicationDescription clientApplicationDescription, byte[] clientCertificate, string sessionName)
        {
            return true;
        }

        /// <summary>
        /// Nothing to release, because SessionCreate allocates nothing.
        /// </summary>
        public override void SessionRelease(object session)
        {
        }

        /// <summary>
        /// Anonymous tokens pass only when anonymous access is enabled. Username tokens must pass
        /// the username switch, and then either the security-off setting or a match in the
        /// project's user list. All other token types are left to the base class.
        /// </summary>
        public override bool SessionValidateClientUser(object session, object userIdentityToken)
        {
            if (userIdentityToken is UserIdentityAnonymousToken)
            {
                if (!GetAnonymousAccessOption("Anonymous")) return false;

                return true;
            }
            else if (userIdentityToken is UserIdentityUsernameToken)
            {
                if (!GetAnonymousAccessOption("UsernamePassword")) return false;

                // An empty or null SecurityOff setting means any username and password is accepted
                // once the username token type is enabled.
                if (string.IsNullOrEmpty(ProjectSettingsHandler.SecurityOff)) return true;

                // The stored setting is decrypted and parsed with Convert.ToBoolean, which accepts
                // only "True" or "False" in any letter case and throws a FormatException for other
                // text.
                if (ToBoolean(_crypt.Decrypt(ProjectSettingsHandler.SecurityOff))) return true;

                string username = (userIdentityToken as UserIdentityUsernameToken).Username;

                // Decodes the token's PasswordHash bytes as ASCII and hands the resulting string
                // to IsPasswordCorrect, so the bytes must arrive as readable password text for a
                // match.
                string password = System.Text.Encoding.ASCII.GetString((userIdentityToken as UserIdentityUsernameToken).PasswordHash);

                foreach (var u in ProjectSettingsHandler.Users)
                {
                    // The name comparison ignores case through ToUpper on both sides. A matching
                    // name with a wrong password does not end the loop, so a later user entry with
                    // the same name can still succeed.
                    if (u.Name.ToUpper().Equals(username.ToUpper()))
                    {

                        if (u.IsPasswordCorrect(password))
                        {
                            return true;
                        }

                    }
                }

                return false;
            }
            // Falls through to the base class for token types other than anonymous and username,
            // such as certificate tokens.
            return base.SessionValidateClientUser(session, userIdentityToken);
        }


        /// <summary>
        /// Builds the endpoint list in a fixed order: None first, then Sign for each enabled
        /// policy, then SignAndEncrypt for each enabled policy, each group following the order
        /// Basic128Rsa15, Basic256, Basic256Sha256, Aes128Sha256RsaOaep, Aes256Sha256RsaPss. For
        /// example, modes "None,Sign" with policies "Basic256Sha256" give two endpoints. Each
        /// endpoint offers anonymous, username, or both token policies; when both switches are off,
        /// the last branch of the conditional still offers username only.
        /// </summary>
        public override IList<EndpointDescription> GetEndpointDescriptions(string endpointUrlHint)
        {

            var showNoneMode = CheckEnabledSecMode("None");
            var showSignMode = CheckEnabledSecMode("Sign");
            var showSignEncryptMode = CheckEnabledSecMode("Sign&Encrypt");

            var showAnonymous = GetAnonymousAccessOption("Anonymous");
            var showUsernamePassword = GetAnonymousAccessOption("UsernamePassword");

            // Exported once and shared by every endpoint, so all advertised endpoints carry the
            // same DER certificate bytes.
            var certBufCert = appCert.Export(X509ContentType.Cert);

            // Built once per call so each endpoint reports the hint URL as its discovery URL.
            var endpointAppDescription = GetEndpointAppDesc(endpointUrlHint);
            var endpointList = new List<EndpointDescription>();

            // The None endpoint ignores the policy list; its username token policy names
            // Basic256Sha256, so password tokens are secured separately from the unsecured
            // channel.
            if (showNoneMode)
            {
                var secModeNone = new EndpointDescription(
                    endpointUrlHint,
                    endpointAppDescription,
                    certBufCert,
                    MessageSecurityMode.None,
                    Types.SLSecurityPolicyUris[(int)SecurityPolicy.None],
                    showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                    {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    } :
                    showAnonymous ? new UserTokenPolicy[]
                    {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                    }
                    : new UserTokenPolicy[]
                    {
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                    },
                    "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                    0);
                endpointList.Add(secModeNone);
            }

            // Signed-only endpoints, one per enabled policy. The username token policy uses
            // Basic256Sha256 for the Basic policies and the endpoint's own policy for the two Aes
            // policies.
            if (showSignMode)
            {
                if (CheckEnabledSecPol("Basic128Rsa15"))
                {
                    var secModeSignBasic128Rsa15 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.Sign,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic128Rsa15],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignBasic128Rsa15);
                }

                if (CheckEnabledSecPol("Basic256"))
                {
                    var secModeSignBasic256 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.Sign,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignBasic256);
                }

                if (CheckEnabledSecPol("Basic256Sha256"))
                {
                    var secModeSignBasic256Sha256 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.Sign,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignBasic256Sha256);
                }

                if (CheckEnabledSecPol("Aes128Sha256RsaOaep"))
                {
                    var secModeSignAes128Sha256RsaOaep = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.Sign,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignAes128Sha256RsaOaep);
                }

                if (CheckEnabledSecPol("Aes256Sha256RsaPss"))
                {
                    var secModeSignAes256Sha256RsaPss = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.Sign,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignAes256Sha256RsaPss);
                }
            }
                // Signed-and-encrypted endpoints follow the same policy order and token-policy
                // rules as the Sign group above, differing only in the security mode.
                if (showSignEncryptMode)
            {
                if (CheckEnabledSecPol("Basic128Rsa15"))
                {
                    var secModeSignEncryptBasic128Rsa15 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.SignAndEncrypt,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic128Rsa15],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignEncryptBasic128Rsa15);
                }

                if (CheckEnabledSecPol("Basic256"))
                {
                    var secModeSignEncryptBasic256 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.SignAndEncrypt,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                        new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignEncryptBasic256);
                }

                if (CheckEnabledSecPol("Basic256Sha256"))
                {
                    var secModeSignEncryptBasic256Sha256 = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.SignAndEncrypt,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Basic256Sha256])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignEncryptBasic256Sha256);
                }

                if (CheckEnabledSecPol("Aes128Sha256RsaOaep"))
                {
                    var secModeSignEncryptAes128Sha256RsaOaep = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.SignAndEncrypt,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes128Sha256RsaOaep])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignEncryptAes128Sha256RsaOaep);
                }

                if (CheckEnabledSecPol("Aes256Sha256RsaPss"))
                {
                    var secModeSignEncryptAes256Sha256RsaPss = new EndpointDescription(
                        endpointUrlHint,
                        endpointAppDescription,
                        certBufCert,
                        MessageSecurityMode.SignAndEncrypt,
                        Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss],
                        showAnonymous && showUsernamePassword ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None]),
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss])
                        } :
                        showAnonymous ? new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("0", UserTokenType.Anonymous, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.None])
                        }
                        : new UserTokenPolicy[]
                        {
                    new UserTokenPolicy("1", UserTokenType.UserName, null, null, Types.SLSecurityPolicyUris[(int)SecurityPolicy.Aes256Sha256RsaPss])
                        },
                        "http://opcfoundation.org/UA-Profile/Transport/uatcp-uasc-uabinary",
                        0);
                    endpointList.Add(secModeSignEncryptAes256Sha256RsaPss);
                }
            }
                
            // Empty when no mode is enabled, or when only Sign or SignAndEncrypt is enabled and no
            // policy matches.
            return endpointList;
        }

        /// <summary>
        /// Answers for both the anonymous and the username switch despite the method's name; any
        /// other string returns true.
        /// </summary>
        bool GetAnonymousAccessOption(string tokenTypeString)
        {
            switch (tokenTypeString)
            {
                case "Anonymous": return ProjectSettingsHandler.OpcUaAnonymous;
                case "UsernamePassword": return ProjectSettingsHandler.OpcUaUsernamePassword;
                default: return true;
            }
        }

        /// <summary>
        /// Splits the comma-separated setting and checks for an exact, case-sensitive entry, so
        /// spaces count: with "None, Sign" the second entry is " Sign" and Sign is reported as
        /// disabled.
        /// </summary>
        bool CheckEnabledSecMode(string sMode)
        {
            List<String> menuList = new List<String>(ProjectSettingsHandler.OpcUaSecurityModes.Split(','));
            
            return menuList.Contains(sMode);
        }
        /// <summary>
        /// Same exact-match rule as CheckEnabledSecMode, applied to the security-policy setting.
        /// </summary>
        bool CheckEnabledSecPol(string sPol)
        {
            List<String> menuList = new List<String>(ProjectSettingsHandler.OpcUaSecurityPolicies.Split(','));

            return menuList.Contains(sPol);
        }
        /// <summary>
        /// Uses the same discovery-URL substitution as the endpoint descriptions, so both answers
        /// agree for a given hint.
        /// </summary>
        public override ApplicationDescription GetApplicationDescription(string endpointUrlHint)
        {
            return GetEndpointAppDesc(endpointUrlHint);
        }
        /// <summary>
        /// Copies appdesc into a new description. Only when the template has no discovery URLs and
        /// the hint is non-empty does the hint become the single discovery URL; otherwise
        /// discoveryUrls stays as it was (possibly null).
        /// </summary>
        private ApplicationDescription GetEndpointAppDesc(string endpointUrlHint)
        {
            string[] discoveryUrls = appdesc.DiscoveryUrls;
            if (discoveryUrls == null)
            {
                if (!String.IsNullOrEmpty(endpointUrlHint))
                    discoveryUrls = new[] { endpointUrlHint };
            }

            return new ApplicationDescription(
                appdesc.ApplicationUri,
                appdesc.ProductUri,
                appdesc.ApplicationName,
                appdesc.Type,
                appdesc.GatewayServerUri,
                appdesc.DiscoveryProfileUri,
                discoveryUrls
                );
        }
        /// <summary>
        /// Turns the tag quality code into the 32-bit status returned on reads: qualities 4 and 8
        /// map to their own fixed codes, 192 maps to 0, and every other value, for example 64, gets
        /// 2147549184.
        /// </summary>
        public uint GetStatusFromTagQuality(int quality)
        {
            if (quality == 4) return 2156462080;
            else if (quality == 8) return 2156527616;
            else if (quality == 192) return 0;

            return 2147549184;
        }
        /// <summary>
        /// Serves namespace-2 nodes whose display name resolves to a runtime tag straight from that
        /// tag and logs the read. Everything else, including a namespace-2 node with no matching
        /// tag (which is logged as an error first), falls through to the base class.
        /// </summary>
        protected override DataValue HandleReadRequestInternal(string clientId, NodeId id)
        {
            Node node = null;
            ITag tag = null;
            string msgOk, msgError;

            // Namespace 2 is where this class puts the Tags folder and all tag variables.
            if (id.NamespaceIndex == 2)
            {
                if (AddressSpaceTable.TryGetValue(id, out node))
                {
                    // The folder node is in namespace 2 too, so a read of it searches for a tag
                    // named "Tags".
                    tag =
                        TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text)
                            as ITag;           
                   
                    if(tag!=null)
                    {
                        // The log message receives, in order, the tag name, value, quality,
                        // timestamp and client id.
                        msgOk = string.Format(StringTable.OpcUaServer_Read, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                        RuntimeLogger.Log(MessageSeverity.OPCComm, RuntimeSource.OPCServer, msgOk);
                            // The tag's own timestamp becomes the source timestamp and the local
                            // current time the server timestamp; the status comes from
                            // GetStatusFromTagQuality.
                            return new DataValue(
                            tag.Value.Value,
                                GetStatusFromTagQuality(tag.Quality.ValueInt),
                                tag.Timestamp.ValueDateTime, DateTime.Now);
                        

                    }
                    else
                    {
                        msgError = string.Format(StringTable.OpcUaServer_Read_Error_NotFound, id, clientId);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCServer, msgError);
                    }
                }
            }
            return base.HandleReadRequestInternal(clientId, id);
        }

        /// <summary>
        /// Returns one status per write value at the same index: 0 for a completed write and
        /// 2151350272 for every failure, whether the namespace, the node, the tag or the access
        /// setting is what failed.
        /// </summary>
        public override uint[] HandleWriteRequest(object session, string clientId, WriteValue[] writeValues)
        {
            uint[] status = new uint[writeValues.Length];

            Node node;
            String msgOk, msgError;

            Kernel.Tag.ITag tag = null;

            // Each entry is handled on its own, so one failing write does not stop the others in
            // the same request.
            for (int i = 0; i < writeValues.Length; i++)
            {
                if(writeValues[i].NodeId.NamespaceIndex == 2)
                {
                    if (AddressSpaceTable.TryGetValue(writeValues[i].NodeId, out node))
                    {

                        // The tag is found by the node's display name, the same text RetriveTags
                        // built from the tag name.
                        tag=
                        TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text)
                            as ITag;
                        if(tag!=null)
                        {

                        // Only access settings 1 (write-only) and 2 (read and write) allow a
                        // write; setting 0 is read-only and is rejected below.
                        if(tag.OPCAccess.ValueInt==2 || tag.OPCAccess.ValueInt==1)
                            {
                                // Assigns the client's value object to the tag as it arrives,
                                // without converting it to the node's declared data type here.
                                tag.Value.Value = writeValues[i].Value.Value;

                                // For write-only tags, the tag's timestamp is read after the
                                // assignment and saved, so PlayRow reports the time of the last
                                // write instead of its own first-seen time.
                                if (tag.OPCAccess.ValueInt == 1)
                                {
                                    if (VariableLastTimeStamp.ContainsKey(tag.Name.ValueString))
                                    {
                                        VariableLastTimeStamp[tag.Name.ValueString] = tag.Timestamp.ValueDateTime;
                                    }
                                    else
                                    {
                                        VariableLastTimeStamp.Add(tag.Name.ValueString, tag.Timestamp.ValueDateTime);
                                    }
                                }
                                status[i] = 0;
                            msgOk = string.Format(StringTable.OpcUaServer_Write, tag.Name.Value, tag.Value.Value, tag.Quality.Value, tag.Timestamp.ValueDateTime, clientId);
                            RuntimeLogger.Log(MessageSeverity.OPCComm, RuntimeSource.OPCServer, msgOk);
                        }
                            else
                            {
                            // Logged as an access error together with the tag name and the client
                            // id.
                            msgError = string.Format(StringTable.OpcUaServer_Write_Error_Access, tag.Name.Value, clientId);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCServer, msgError);
                            status[i] =
                            2151350272;
                        }
                        }
                        else
                        {
                            // The node exists in the address space but no runtime tag has its
                            // display name.
                            msgError = string.Format(StringTable.OpcUaServer_Write_Error_NotFound, node.DisplayName.Text, clientId);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCServer, msgError);
                            status[i] =
                        2151350272;

                        }
                }
                else
                    {
                    // Node id in namespace 2 that is not in the address space.
                    status[i] =
                        2151350272;
                }
            }
                else
                {
                    // Writes outside namespace 2 are rejected here and are not passed on to the
                    // base class.
                    status[i] =
                        2151350272;
                }
            }

            return status;
        }

        /// <summary>
        /// Serves raw history reads from one generated series shared by every node, ignoring the
        /// requested id. Matching samples in the requested range are returned after skipping the
        /// continuation offset; offsetContinueFit is left untouched. Non-raw read details get
        /// 2154954752.
        /// </summary>
        public override uint HandleHistoryReadRequest(
            object session, 
            object readDetails, 
            HistoryReadValueId id, 
            LibUA.Server.ContinuationPointHistory continuationPoint, 
            List<DataValue> results, ref int? offsetContinueFit)
        {
            if (HistorySamples == null)
            {
                HistorySamples = new List<DataValue>();
                var dtNow = new DateTime(2015, 12, 1);
                // Builds 100000 samples one hour apart, about 11.4 years in all, starting from a
                // fixed time; for k = 0 the value is 0 + 1 × 0.5 + 0 = 0.5.
                for (int k = 0; k < 100000; k++)
                {
                    
                    HistorySamples.Add(
                        new DataValue(
                        Math.Sin(k * 0.3) + Math.Cos(k * 0.17) * 0.5 + Math.Sin(k * 0.087) * 0.25,
                        LibUA.Core.StatusCode.Good,
                        dtNow));
                    dtNow = dtNow.AddHours(1);
                }
            }
            

            int skip = 0;
            // A valid continuation point skips that many in-range samples. For example, if 10
            // samples fall in the range and the offset is 4, the last 6 are returned.
            if (continuationPoint.IsValid)
                skip = continuationPoint.Offset;

            if (readDetails is ReadRawModifiedDetails)
            {
                var detailsReadRaw = readDetails as ReadRawModifiedDetails;
                for (int i = 0; i < 100000; i++)
                {
                    var sample = HistorySamples[i];

                    // StartTime is inclusive and EndTime exclusive, so a sample exactly at EndTime
                    // is left out.
                    if (sample.SourceTimestamp >= detailsReadRaw.StartTime &&
                        sample.SourceTimestamp < detailsReadRaw.EndTime)
                    {
                        if (skip > 0)
                        {
                            skip--;
                        }
                        else
                        {
                            results.Add(sample);
                        }
                    }
                }

                return 0;
            }

            return 2154954752;
        }

        /// <summary>
        /// Answers every event-history request with five generated events one minute apart,
        /// starting at the requested StartTime and ignoring EndTime and the node id. Each event is
        /// reduced to the client's select clauses; other read details get 2154954752.
        /// </summary>
        public override uint HandleHistoryEventReadRequest(
            object session,
            object readDetails,
            HistoryReadValueId id,
            LibUA.Server.ContinuationPointHistory continuationPoint,
            List<object[]> results)
        {
            if (readDetails is ReadEventDetails)
            {
                var detailsReadRaw = readDetails as ReadEventDetails;

                var time = detailsReadRaw.StartTime;

                for (int k = 0; k < 5; k++)
                {
                    // Each generated event uses up one id from nextEventId, so repeated history
                    // reads return new ids.
                    var notif = CreateMonitorEventNotification(time);
                    // MatchFilterClauses returns the values for the requested select clauses, so
                    // the client gets only the fields it asked for.
                    results.Add(LibUA.Server.NetDispatcher.MatchFilterClauses(
                        detailsReadRaw.SelectClauses,
                        notif));

                    time = time.AddMinutes(1);
                }

                return 0;
            }

            return 2154954752;
        }

        /// <summary>
        /// Builds one alarm-shaped event as a list of fields, each keyed by a browse path that
        /// select clauses are matched against. Only EventId, Time and Severity change between
        /// calls; all the other values are fixed.
        /// </summary>
        private LibUA.Core.EventNotification CreateMonitorEventNotification(DateTime time)
        {
            var fields = new LibUA.Core.EventNotification.Field[]
                {
                new LibUA.Core.EventNotification.Field
                {
                    // Post-increment, so the first event ever created carries id 1 and the counter
                    // then holds 2.
                    Operand = new LibUA.Core.SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("EventId") }),
                    Value = nextEventId++
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("EventType") }),
                    Value = new NodeId(UAConst.ExclusiveLevelAlarmType)
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(new QualifiedName[] { new QualifiedName("SourceName") }),
                    Value = "Source name"
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("Time") }),
                    Value = time
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("Message") }),
                    Value = new LocalizedText("Event message")
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("Severity") }),
                    Value = (ushort)(rnd.Next()%1000)
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("ActiveState") }),
                    Value = new LocalizedText("Active")
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("ActiveState") , new QualifiedName("Id") } ),
                    Value = true
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("ActiveState") , new QualifiedName("EffectiveDisplayName") } ),
                    Value = new LocalizedText("Alarm active")
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("AckedState") }),
                    Value = new LocalizedText("Acknowledged")
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("AckedState") , new QualifiedName("Id") } ),
                    Value = true
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("Retain") }),
                    Value = true
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        new QualifiedName[] { new QualifiedName("ConditionName") }),
                    Value = "Sample alarm"
                },
                new LibUA.Core.EventNotification.Field
                {
                    Operand = new LibUA.Core.SimpleAttributeOperand(
                        NodeId.Zero, new QualifiedName[] { new QualifiedName("ConditionType") }, NodeAttribute.NodeId, null),
                    Value = NodeId.Zero
                },
                };

            return new LibUA.Core.EventNotification(fields);
        }

        /// <summary>
        /// Pushes one data-change notification per tag node to LibUA's monitoring. Readable tags
        /// (setting 0 or 2) report their value, Good status and tag timestamp. Write-only tags
        /// report a typed placeholder with BadNotReadable, timestamped with their last write or
        /// first appearance. Nodes whose display name resolves to no tag are skipped.
        /// </summary>
        public void PlayRow()
        {
            // Iterates the array RetriveTags built, so tags added to the tag manager later are not
            // reported until RetriveTags runs again.
            NodeVariable[] nodes = TagNodes;
            object newValue;
            for (int i = 0; i < nodes.Length; i++)
            {
                var node = nodes[i];
                var tag = 
                    TagManager.GetRuntimeTagFromTagName(node.DisplayName.Text) 
                            as Kernel.Tag.ITag;
                
                if(tag!=null)
                {
                    StatusCode newStatus;

                    DateTime timeStamp;

                    if (tag.OPCAccess.ValueInt == 0 || tag.OPCAccess.ValueInt == 2)
                    {
                        newValue = tag.Value.Value;
                        newStatus = StatusCode.Good;
                        timeStamp = tag.Timestamp.ValueDateTime;
                    }
                    else
                    {
                        // The first time a write-only tag is seen without a recorded write, the
                        // current time is stored, so later calls report that same time until a
                        // write replaces it.
                        if (!VariableLastTimeStamp.TryGetValue(
                            tag.Name.ValueString, out timeStamp))
                        {
                            timeStamp = DateTime.Now;
                            VariableLastTimeStamp.Add(tag.Name.ValueString, timeStamp);
                        }

                        newStatus = StatusCode.BadNotReadable;

                        // Uses the tag's enum type here, while RetriveTags chose the node data
                        // type from the type string.
                        var type = tag.Type;

                        switch (type)
                        {
                            case EnumTagType.Integer:
                            case EnumTagType.Float:
                                // Integer and Float both report a boxed int 0 placeholder.
                                newValue = 0;
                                break;
                            case EnumTagType.String:
                                newValue = "";
                                break;
                            case EnumTagType.Logical:
                                newValue = false;
                                break;
                            case EnumTagType.Timestamp:
                                // Timestamp tags report a fixed DateTime placeholder.
                                newValue = new DateTime(1970, 1, 1);
                                break;
                            // Any other type also reports a boxed 0.
                            default:
                                newValue = 0;
                                break;
                        }
                    }

                    // The server timestamp is passed as null; only the source timestamp chosen
                    // above is set.
                    DataValue dv = new DataValue(
                        newValue,
                        newStatus,
                        timeStamp, null);

                    MonitorNotifyDataChange(node.Id, dv);
                }
            }
        }

        /// <summary>
        /// Returns the first IPv4 address in the host's DNS entry, in the order DNS lists them, and
        /// throws if the host has only non-IPv4 addresses.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            IPAddress[] hostIPs = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

            foreach (IPAddress localIP in hostIPs)
            {
                if (localIP.AddressFamily == AddressFamily.InterNetwork)
                {
                    return localIP.ToString();
                }
            }
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }


        /// <summary>
        /// Loads the certificate and PEM private key from the install path. If any step throws, it
        /// builds a new self-signed 4096-bit RSA certificate and writes both files over the old
        /// ones, so a broken or missing file is replaced instead of stopping the server.
        /// </summary>
        void LoadOrCreateCertificate()
        {
            string szAppCertFile = "SV ServerCert.der";
            string szPrivPem = "SV ServerKey.pem";

            try
            {
                // Any failure here, including a missing key file after the certificate loaded,
                // sends control to the catch block, which creates a new certificate and key.
                appCert = new X509Certificate2(Paths.AppendInstallPath(szAppCertFile));
                privKey = new RSACng();
                privKey.ImportParameters(UASecurity.ImportRSAPrivateKey(File.ReadAllText(Paths.AppendInstallPath(szPrivPem))));
            }
            catch
            {
                // Create certificate and private key
                var certName = new X500DistinguishedName("CN=SV Server certificate;OU=Quamelin Smart View", X500DistinguishedNameFlags.UseSemicolons);

                // The subject alternative name lists the machine name, every address from the
                // host's DNS entry and the application URI.
                var sanBuilder = new SubjectAlternativeNameBuilder();
                sanBuilder.AddDnsName(Environment.MachineName);

                var hostIPs = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

                IPAddress address;

                for (var i = 0; i < hostIPs.Length; i++)
                {
                    var ip = hostIPs[i];
                    address = null;

                    if (IPAddress.TryParse(ip.ToString(), out address))
                    {
                        sanBuilder.AddIpAddress(address);
                    }
                }
                // Must equal appdesc.ApplicationUri, because the application URI in the
                // description is expected to match the one in the certificate.
                sanBuilder.AddUri(new Uri("url:qs:SVOpcUaServer"));

                using (var rsa = RSA.Create(4096))
                {
                    // The certificate is signed with SHA-256 and PKCS#1 v1.5 padding using the new
                    // 4096-bit key.
                    var req = new CertificateRequest(certName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                    req.CertificateExtensions.Add(sanBuilder.Build(false));
                    // Marks the certificate as an end-entity certificate, not a certificate
                    // authority.
                    req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                    req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
                    req.CertificateExtensions.Add(new X509KeyUsageExtension(
                        X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.NonRepudiation | X509KeyUsageFlags.DigitalSignature, false));
                    req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                        new OidCollection() { new Oid("1.3.6.1.5.5.7.3.8"), new Oid("1.3.6.1.5.5.7.3.1"), new Oid("1.3.6.1.5.5.7.3.2"),
                        new Oid("1.3.6.1.5.5.7.3.3"),new Oid("1.3.6.1.5.5.7.3.4"), new Oid("1.3.6.1.5.5.7.3.8"), new Oid("1.3.6.1.5.5.7.3.9")
                        }, true));

                    // Valid from one day before now, so a peer whose clock runs slightly behind
                    // still sees it as valid, until 36500 days ahead.
                    appCert = req.CreateSelfSigned(new DateTimeOffset(DateTime.UtcNow.AddDays(-1)), new DateTimeOffset(DateTime.UtcNow.AddDays(365 * 100)));

                    // Round-trips the certificate through a PFX export with an empty password and
                    // reimports it with the default key set.
                    appCert = new X509Certificate2(appCert.Export(X509ContentType.Pfx, ""), "", X509KeyStorageFlags.DefaultKeySet);

                    // Exports the private parameters (true) both for the key file and for
                    // importing into the RSACng instance below.
                    var rsaParams = rsa.ExportParameters(true);

                    // Save cert
                    File.WriteAllText(Paths.AppendInstallPath(szAppCertFile), UASecurity.ExportPEM(appCert));

                    // Written with ExportRSAPrivateKey, the counterpart of the ImportRSAPrivateKey
                    // call used on the load path.
                    File.WriteAllText(Paths.AppendInstallPath(szPrivPem), UASecurity.ExportRSAPrivateKey(rsaParams));

                    // Imports the exported parameters into a separate RSACng, so privKey stays
                    // usable after the using block disposes rsa.
                    privKey = new RSACng();
                    privKey.ImportParameters(rsaParams);
                }
            }
        }
    }
}
