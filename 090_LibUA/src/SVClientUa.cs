/*
 * Acts as an OPC UA client that presents a certificate and RSA private key, either loaded from the
 * install folder or freshly generated there, and copies incoming data-change values into runtime
 * tags. The constructor creates the monitored-tag list and obtains the certificate before it
 * stores the driver status. NotifyDataChangeNotifications resolves each client handle to a
 * position in lTagsMonitored, unwraps array payloads and passes values to UpdateTagValue.
 * UpdateTagValue writes through a lazily built, shared EngineInfo, raises quality, logs the read
 * and refreshes driver status for the tag's document. Event notifications are only printed to the
 * console.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using LibUA.Core;

namespace LibUA
{
    public class SVClientUa : Client
    {
        /// <summary>
        /// Set only by LoadOrCreateCertificate and returned by the ApplicationCertificate override;
        /// applicationPrivateKey pairs with it the same way.
        /// </summary>
        private X509Certificate2 applicationCertificate;
        private RSACryptoServiceProvider applicationPrivateKey;
        /// <summary>
        /// Public so callers can fill it; a tag's list position is the client handle that
        /// notifications carry back.
        /// </summary>
        public System.Collections.Generic.List<Kernel.Tag.ITag> lTagsMonitored;
        /// <summary>
        /// May be null; UpdateTagValue checks before using it.
        /// </summary>
        private Kernel.Helpers.Drivers.DriverStatus driverStatus;
        public Kernel.Engine.IEngine Engine;
        private Kernel.Engine.EngineInfo engineInfo;

        public Kernel.Engine.EngineInfo EngineInfo
        {
            get
            {
                // Built once from Engine on first read and reused afterwards, so later
                // reassignment of Engine does not reach the cached instance.
                if ((object)engineInfo != null)
                    return engineInfo;
                engineInfo = new Kernel.Engine.EngineInfo(Engine);
                return engineInfo;
            }
        }

        public override X509Certificate2 ApplicationCertificate
        {
            get
            {
                return applicationCertificate;
            }
        }

        public override RSACryptoServiceProvider ApplicationPrivateKey
        {
            get
            {
                return applicationPrivateKey;
            }
        }

        /// <summary>
        /// Any exception while loading, such as a missing file or an unparsable key, discards what
        /// was read and generates a new self-signed certificate, overwriting both files.
        /// </summary>
        private void LoadOrCreateCertificate()
        {
            string file_cert = System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SV ClientCert.der");
            string file_key = System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SV ClientKey.pem");
            try
            {
                applicationCertificate = new X509Certificate2(file_cert);
                applicationPrivateKey = new RSACryptoServiceProvider();
                // The key file is read as PEM text and its RSA parameters are imported into a new
                // provider.
                RSAParameters Parameters_ = UASecurity.ImportRSAPrivateKey(System.IO.File.ReadAllText(file_key));
                applicationPrivateKey.ImportParameters(Parameters_);
            }
            catch
            {
                X500DistinguishedName subjectName = new X500DistinguishedName("CN=SV Client certificate;OU=SV Ua Client;DC=" + Environment.MachineName + ";", X500DistinguishedNameFlags.UseSemicolons);
                SubjectAlternativeNameBuilder alternativeNameBuilder = new SubjectAlternativeNameBuilder();
                alternativeNameBuilder.AddDnsName(Environment.MachineName);
                // Every address the host name resolves to, IPv4 or IPv6, is added as a subject
                // alternative name next to the machine's DNS name.
                IPAddress[] ipAddressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                for (int index = 0; index < ipAddressList.Length; index++)
                {
                    IPAddress ipAddress = ipAddressList[index];
                    IPAddress address = null;
                    if (System.Net.IPAddress.TryParse(ipAddress.ToString(), out address))
                        alternativeNameBuilder.AddIpAddress(address);
                }
                alternativeNameBuilder.AddUri(new Uri("url:qs:SVUaClient"));
                // Disposed in the finally block; the key survives because its parameters are
                // exported and imported into a separate provider before that.
                RSA rsa = RSA.Create(4096);
                try
                {
                    CertificateRequest certificateRequest = new CertificateRequest(subjectName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    certificateRequest.CertificateExtensions.Add(alternativeNameBuilder.Build());
                    DateTime now = DateTime.UtcNow;
                    // Backdating notBefore by one day keeps the certificate valid for peers whose
                    // clocks run behind.
                    DateTimeOffset notBefore = new DateTimeOffset(now.AddDays(-1.0));
                    now = DateTime.UtcNow;
                    // 36500 days is roughly 100 years of validity.
                    X509Certificate2 temporaryCertificate = certificateRequest.CreateSelfSigned(notBefore, new DateTimeOffset(now.AddDays(36500.0)));
                    // Round-tripping through PKCS#12 with an empty password gives a certificate
                    // with its own copy of the key, independent of rsa, which is disposed later.
                    applicationCertificate = new X509Certificate2(temporaryCertificate.Export(X509ContentType.Pkcs12, ""), "", X509KeyStorageFlags.DefaultKeySet);
                    RSAParameters parameters = rsa.ExportParameters(true);
                    // Exceptions raised here are not caught, so a write failure propagates out of
                    // the constructor.
                    System.IO.File.WriteAllText(file_cert, UASecurity.ExportPEM(applicationCertificate));
                    System.IO.File.WriteAllText(file_key, UASecurity.ExportRSAPrivateKey(parameters));
                    applicationPrivateKey = new RSACryptoServiceProvider();
                    applicationPrivateKey.ImportParameters(parameters);
                }
                finally
                {
                    if (rsa != null)
                        rsa.Dispose();
                }
            }
        }

        /// <summary>
        /// The constructor passes its connection settings to the base unchanged. The tag list
        /// exists before any notification can index it.
        /// </summary>
        public SVClientUa(string Target, int Port, string Path, int Timeout, Kernel.Helpers.Drivers.DriverStatus driverStatus)
          : base(Target, Port, Path, Timeout, 262144)
        {
            lTagsMonitored = new System.Collections.Generic.List<Kernel.Tag.ITag>();
            LoadOrCreateCertificate();
            this.driverStatus = driverStatus;
        }

        public override void NotifyDataChangeNotifications(
          uint subscrId,
          uint[] clientHandles,
          LibUA.Core.DataValue[] notifications)
        {
            // Each handle is used as an index into lTagsMonitored, so tags must be added in the
            // order their handles were assigned. An entry is skipped when its position has no
            // notification or its handle is at or past the list's count.
            for (int notificationIndex = 0; notificationIndex < clientHandles.Length; notificationIndex++)
            {
                // Each entry has its own try, so a failure is logged as a warning and the loop
                // moves on to the next handle.
                try
                {
                    if (lTagsMonitored != null && notifications.Length > notificationIndex)
                    {
                        int handle = (int)clientHandles[notificationIndex];
                        if (lTagsMonitored.Count > handle)
                        {
                            Kernel.Tag.ITag tag = lTagsMonitored[handle];
                            object newValue = null;
                            Array array = notifications[notificationIndex].Value as Array;
                            if (array != null)
                            {
                                // A one-element array is unwrapped to its single item, and an
                                // empty array leaves newValue null. Only arrays with two or more
                                // elements are spread over vector tags.
                                if (array.Length <= 1)
                                {
                                    foreach (object item in array)
                                        newValue = item;
                                }
                                else
                                    newValue = array;
                            }
                            else
                                newValue = notifications[notificationIndex].Value;

                            // Only tags whose OPCAccess value is 0 or 2 accept notifications; tags
                            // with any other access value are left untouched.
                            if ((object)tag != null
                                && (tag.OPCAccess.ValueInt == 0 || tag.OPCAccess.ValueInt == 2)
                                && (object)tag.Value.Value != newValue)
                            {
                                Array values = newValue as Array;
                                if (values == null)
                                {
                                    UpdateTagValue(tag, newValue);
                                }
                                else
                                {
                                    // Array values are spread by position. For example, three
                                    // values reach vectorTags[0], [1] and [2] in order; a null
                                    // result from GetVectorTags drops the update.
                                    System.Collections.Generic.List<Kernel.Tag.ITag> vectorTags = Kernel.Tag.TagManager.GetVectorTags(tag, values.Length);
                                    if (vectorTags != null)
                                    {
                                        for (int i = 0; i < vectorTags.Count; i++)
                                            UpdateTagValue(vectorTags[i], values.GetValue(i));
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.OPCUA_Client, "SVClientUa.NotifyDataChangeNotifications: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes val to the tag, repairs its quality, logs the read, and marks the tag's document
        /// in driver status.
        /// </summary>
        private void UpdateTagValue(Kernel.Tag.ITag that_tag, object val)
        {
            if ((object)that_tag == null)
                return;
            // A write is skipped only when the value is equal and quality is already 192.
            if (object.Equals(that_tag.Value.Value, val) && that_tag.Quality.ValueInt == (int)Kernel.Tag.EnumQuality.Good)
                return;

            // A single EngineInfo is shared across calls, so Info is overwritten each time. For
            // example, server "S1" and group "G" give "S1_G" for this write.
            EngineInfo.Info = that_tag.CommUri.Server + "_" + that_tag.CommUri.Group;
            that_tag.SetValueWithEngineInfo(val, EngineInfo);
            int quality = that_tag.Quality.ValueInt;
            // HighLimited and LowLimited qualities are kept as they are; any other non-Good
            // quality becomes Good after the value is set.
            if (quality != (int)Kernel.Tag.EnumQuality.HighLimited && quality != (int)Kernel.Tag.EnumQuality.LowLimited && quality != (int)Kernel.Tag.EnumQuality.Good)
                that_tag.Quality.Value = (int)Kernel.Tag.EnumQuality.Good;

            // For example, Target "host" with Path "ua" gives "host/ua", and an empty Path gives
            // just "host".
            string str_name = Target + (string.IsNullOrEmpty(Path) ? "" : "/" + Path);
            string log_message = string.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read, str_name, that_tag.CommUri.Item, val);
            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.OPCUA_Client, log_message);

            // Groups with fewer than three separator-delimited parts return here without a driver
            // status update.
            string[] source_error_path_splited = that_tag.CommUri.Group.Split(System.IO.Path.DirectorySeparatorChar, StringSplitOptions.None);
            if (source_error_path_splited.Length <= 2)
                return;
            // Drops the first segment. For example, on Windows "A\B\C" splits into three parts and
            // yields "B\C".
            string document_name = string.Join(System.IO.Path.DirectorySeparatorChar, source_error_path_splited, 1, source_error_path_splited.Length - 1);

            Kernel.Helpers.Drivers.DriverStatus opc_driver = driverStatus;
            // Copied to a local first, so the null check and the call use the same reference.
            if (opc_driver != null)
                opc_driver.UpdateStatusTagByDocFullNameDocument(0, 1, document_name);
        }

        /// <summary>
        /// notifications needs an entry for every handle; each is printed as subscription, handle
        /// and comma-joined fields.
        /// </summary>
        public override void NotifyEventNotifications(
          uint subscrId,
          uint[] clientHandles,
          object[][] notifications) {
            for (int index = 0; index < clientHandles.Length; index++)
            {
                Console.WriteLine("subscrId {0} handle {1}: {2}", subscrId, clientHandles[index], string.Join(",", notifications[index]));
            }
        }
    }
}
