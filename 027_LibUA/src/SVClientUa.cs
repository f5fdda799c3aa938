/*
 * Keeps an OPC UA client that loads or creates its own certificate and private key, then turns
 * data-change notifications into tag updates. The constructor builds the key pair before anything
 * else, so the overrides exposing cert and key have values from then on. Each notification is
 * looked up by its client handle, used as an index into lTagsMonitored, and its value is unpacked.
 * StatusCodeChange then writes the tag, adjusts its quality, logs the read and updates the driver
 * status for the tag's document path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using ServiceCommonTypes.VirtualDataTypes;
using static ConfigSuite.ProjectSettings;

namespace LibUA
{
    public class SVClientUa : Client
    {
        /// <summary>
        /// Filled by UpdateCertificate, either from the files in the install path or from a newly
        /// generated self-signed pair.
        /// </summary>
        private X509Certificate2 cert;
        private System.Security.Cryptography.RSACng key;

        /// <summary>
        /// Client handles in notifications are read as indexes into this list, so a tag's position
        /// here must match the handle used for it.
        /// </summary>
        public List<ITag> lTagsMonitored;

        private DriverStatus status;

        public IEngine Engine;

        private EngineInfo mEngineInfo;

        /// <summary>
        /// Getter to return EngineInfo associated to current SVClientUa instance
        /// </summary>
        public EngineInfo EngineInfo
        {
            // Created on first access only, from whatever Engine holds at that moment; setting
            // Engine later does not change an instance already made.
            get
            {
                if (mEngineInfo == null)
                {
                    mEngineInfo = new EngineInfo(Engine);
                }
                return mEngineInfo;
            }
        }

        public override X509Certificate2 ApplicationCertificate => cert;
        public override System.Security.Cryptography.RSACng ApplicationPrivateKey => key;

        /// <summary>
        /// Generate default Certificate, and sets client endpoint certificate file
        /// </summary>
        private void UpdateCertificate()
        {
            string fn = System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SV ClientCert.der");
            string fn_priv = System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SV ClientKey.pem");

            // A failure of any step here, such as a missing file or an unreadable key, falls
            // through to generating a new certificate and key and overwriting both files.
            try
            {
                cert = new X509Certificate2(fn);
                key = new System.Security.Cryptography.RSACng();
                var rsaParam = UASecurity.ImportRSAPrivateKey(File.ReadAllText(fn_priv));
                key.ImportParameters(rsaParam);
            }
            catch
            {
                // The distinguished name embeds the machine name, so a certificate generated on
                // one host names that host.
                var dname = new X500DistinguishedName($"CN=SV Client certificate;OU=SV Ua Client;DC={Environment.MachineName};", X500DistinguishedNameFlags.UseSemicolons);

                var sanbuilder = new SubjectAlternativeNameBuilder();
                sanbuilder.AddUri(new Uri("url:qs:SVUaClient"));
                sanbuilder.AddDnsName(Environment.MachineName);

                // CN is specified to be ignored when SAN is present
                // Grab local ip addresses
                var tipaddr = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                // Each local address is reparsed from its text form and added only if that parse
                // succeeds.
                for (int i = 0; i < tipaddr.Length; i++)
                {
                    System.Net.IPAddress? ipaddr = tipaddr[i];
                    if (!IPAddress.TryParse(ipaddr.ToString(), out ipaddr))
                        continue;
                    sanbuilder.AddIpAddress(ipaddr);
                }

                using RSA privateKey = RSA.Create(4096);
                var request = new CertificateRequest(dname, privateKey, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1);

                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.NonRepudiation | X509KeyUsageFlags.DigitalSignature, false));
                // These are suggested by OPC UA spec
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.8"), new Oid("1.3.6.1.5.5.7.3.1"), new Oid("1.3.6.1.5.5.7.3.2"), new Oid("1.3.6.1.5.5.7.3.3"), new Oid("1.3.6.1.5.5.7.3.4"), new Oid("1.3.6.1.5.5.7.3.8"), new Oid("1.3.6.1.5.5.7.3.9") }, true));
                request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
                request.CertificateExtensions.Add(sanbuilder.Build());

                // Valid from one day before now, which allows for clock differences, to 36500 days
                // after now.
                var awer = request.CreateSelfSigned(new DateTimeOffset(DateTime.UtcNow.AddDays(-1)), new DateTimeOffset(DateTime.UtcNow.AddDays(36500)));
                // The certificate is round-tripped through a PFX export with an empty password
                // before use.
                cert = new X509Certificate2(awer.Export(X509ContentType.Pfx, ""), "", X509KeyStorageFlags.DefaultKeySet);

                // The private parameters are copied into an RSACng key, so the key survives the
                // disposal of privateKey at the end of this block.
                var rsaParameters = privateKey.ExportParameters(true);
                key = new();
                key.ImportParameters(rsaParameters);

                // PEM-export
                File.WriteAllText(fn, UASecurity.ExportPEM(cert));
                File.WriteAllText(fn_priv, UASecurity.ExportRSAPrivateKey(rsaParameters));
            }
        }

        /// <summary>
        /// The maximum message size is 2 * 128 * 1024 = 262144 bytes; the certificate is ready
        /// before status is set.
        /// </summary>
        public SVClientUa(string Target, int Port, string Path, int Timeout, DriverStatus driverStatus) : base(Target, Port, Path, Timeout, maxMessageSize: 2 * 128 * 1024)
        {
            lTagsMonitored = new List<ITag>();

            UpdateCertificate();

            status = driverStatus;
        }

        /// <summary>
        /// Implement OPCUA protocol notifications respond. Inherited from base class.
        /// </summary>
        /// <param name="subscrId"></param>
        /// <param name="clientHandles"></param>
        /// <param name="notifications"></param>
        public override void NotifyDataChangeNotifications(uint subscrId, uint[] clientHandles, DataValue[] notifications)
        {
            // Each position is handled in its own try, so a failing notification is logged and the
            // rest of the batch still runs.
            for (int j = 0; j < clientHandles.Length; j++)
            {
                try
                {
                    if (lTagsMonitored == null)
                        continue;

                    // A notification is processed only when its position j has a value and its
                    // handle falls inside the list.
                    if (notifications == null || notifications.Length <= j)
                        continue;

                    // A handle above int.MaxValue cannot index the list; the resulting exception
                    // is caught below and logged.
                    int i = (int)clientHandles[j];
                    if (lTagsMonitored.Count <= i)
                        continue;

                    ITag? tag = lTagsMonitored[i];

                    object oValue = null;
                    // For example, an int[] {5} yields 5, an int[] {1, 2} stays an array, a plain
                    // value passes through, and an empty array leaves oValue null.
                    Array aValue = notifications[j].Value as Array;
                    if (aValue == null)
                        oValue = notifications[j].Value;
                    else if (aValue.Length > 1)
                        oValue = aValue;
                    else
                    {
                        foreach (object val in aValue)
                            oValue = val;
                    }

                    if (tag == null)
                        continue;

                    // Only tags whose OPCAccess value is 0 or 2 accept incoming values; any other
                    // setting ignores the notification.
                    if (tag.OPCAccess.ValueInt != 0 && tag.OPCAccess.ValueInt != 2)
                        continue;

                    if (tag.Value.Value == oValue)
                        continue;

                    Array aValues = oValue as Array;
                    if (aValues != null)
                    {
                        // For an array value, the tag is expanded into per-element tags and
                        // element i is written to tag i.
                        IList<ITag> lrotags = TagManager.GetVectorTags(tag, aValues.Length);
                        if (lrotags == null)
                            continue;

                        for (int iLoop = 0; iLoop < lrotags.Count; iLoop++)
                            StatusCodeChange(lrotags[iLoop], aValues.GetValue(iLoop));
                    }
                    else
                    {
                        StatusCodeChange(tag, oValue);
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.DRIVER, "SVClientUa.NotifyDataChangeNotifications: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Implement behaviour when a new value is received: sets the tag value, its quality and the driver status.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="NewValue"></param>
        private void StatusCodeChange(ITag tag, object NewValue)
        {
            if (tag == null)
                return;

            // Nothing is written or logged when the value is unchanged and the quality is already
            // 192.
            if (object.Equals(tag.Value.Value, NewValue) && tag.Quality.ValueInt == 192)
                return;

            // The shared EngineInfo is relabelled with this tag's server and group before each
            // write, so it always carries the latest tag's source.
            EngineInfo.Info = string.Concat(tag.CommUri.Server, "_", tag.CommUri.Group);
            tag.SetValueWithEngineInfo(NewValue, EngineInfo);

            int igoodcode = tag.Quality.ValueInt;

            // Qualities 65, 66 and 192 are left as they are; any other quality is set to 192 after
            // a value arrives.
            if (igoodcode != 66 && igoodcode != 65 && igoodcode != 192)
                tag.Quality.Value = 192;

            // For example, Target "host" with Path "srv" gives "host/srv", and an empty Path gives
            // "host".
            string oldLog = string.Concat(Target, string.IsNullOrEmpty(Path) ? "" : string.Concat("/", Path));

            string sLog = string.Format(StringTable.OPCUAClient_Read, oldLog, tag.CommUri.Item, NewValue);
            RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.DRIVER, sLog);

            // The group is split on the platform directory separator; with "\", a group "A\B\C"
            // gives three parts and sDocPath "B\C".
            string[] sPath = tag.CommUri.Group.Split(System.IO.Path.DirectorySeparatorChar);

            // Groups with one or two parts, such as "A\B", update the value but not the driver
            // status.
            if (sPath.Length <= 2)
                return;

            string sDocPath = string.Join(System.IO.Path.DirectorySeparatorChar, sPath, 1, sPath.Length - 1);

            status?.UpdateStatusTagByDocFullNameDocument(0, 1, sDocPath);
        }

        /// <summary>
        /// Writes received event notifications to the console, inherited from base class.
        /// </summary>
        /// <param name="subscrId"></param>
        /// <param name="clientHandles"></param>
        /// <param name="notifications"></param>
        public override void NotifyEventNotifications(uint subscrId, uint[] clientHandles, object[][] notifications)
        {
            // Each handle is paired with the notification at the same index, so notifications
            // needs at least as many entries as clientHandles.
            for (int i = 0; i < clientHandles.Length; i++)
            {
                Console.WriteLine("subscrId {0} handle {1}: {2}", subscrId, clientHandles[i], string.Join(",", notifications[i]));
            }
        }
    }
}
