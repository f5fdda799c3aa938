/*
 * Connects to an OPC UA server as a client that identifies itself with an RSA certificate and
 * private key. These are loaded from the install folder or, failing that, generated and saved
 * there. The constructor loads them first, and the base client reads them through the two
 * overridden properties. Data change notifications are mapped from client handles to tags in
 * lTagsMonitored, unwrapped, and passed to SetAndCheckTagValue, which writes the value, adjusts
 * quality, logs a debug line and updates the driver status. Event notifications are only printed
 * to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using StringTable = ConfigSuite.Internationalization.StringTable;

namespace LibUA
{
  public class SVClientUa : Client
  {
    private X509Certificate2 applicationCertificate;
    private RSACng applicationPrivateKey;
    /// <summary>
    /// Indexed by client handle: a tag's position in this list is the handle that data change
    /// notifications use to find it.
    /// </summary>
    public List<ITag> lTagsMonitored;
    private DriverStatus driverStatus;
    public IEngine Engine;
    private EngineInfo engineInfo;

    /// <summary>
    /// Created lazily from Engine on first read, so Engine must be assigned before any value is
    /// written; one instance is shared by every tag write.
    /// </summary>
    public EngineInfo EngineInfo
    {
      get
      {
        if (engineInfo != null)
        {
          return engineInfo;
        }
        engineInfo = new EngineInfo(Engine);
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

    public override RSACng ApplicationPrivateKey
    {
      get
      {
        return applicationPrivateKey;
      }
    }

    /// <summary>
    /// Any failure reading or parsing either file, including a missing file, falls into the catch,
    /// which builds a new self-signed certificate and overwrites both files.
    /// </summary>
    private void LoadOrCreateCertificate()
    {
      var certificatePath = System.IO.Path.Combine(Paths.InstallPath, "SV ClientCert.der");
      var keyPath = System.IO.Path.Combine(Paths.InstallPath, "SV ClientKey.pem");
      try
      {
        applicationCertificate = new X509Certificate2(certificatePath);
        applicationPrivateKey = new RSACng();
        applicationPrivateKey.ImportParameters(UASecurity.ImportRSAPrivateKey(File.ReadAllText(keyPath)));
      }
      catch
      {
        var subjectName = new X500DistinguishedName("CN=SV Client certificate;OU=SV Ua Client;DC=" + Environment.MachineName + ";", X500DistinguishedNameFlags.UseSemicolons);
        // The alternative names list the machine name, every address the host name resolves to,
        // and a fixed URI.
        var sanBuilder = new SubjectAlternativeNameBuilder();
        sanBuilder.AddDnsName(Environment.MachineName);
        var hostEntry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
        for (var index = 0; index < hostEntry.AddressList.Length; ++index)
        {
          var address = hostEntry.AddressList[index];
          System.Net.IPAddress result = null;
          if (System.Net.IPAddress.TryParse(address.ToString(), out result))
          {
            sanBuilder.AddIpAddress(result);
          }
        }
        sanBuilder.AddUri(new Uri("url:qs:SVUaClient"));
        // The 4096-bit key is disposed in the finally block, so its parameters are exported first
        // and imported into a separate RSACng that outlives it.
        RSA rsaKey = RSA.Create(4096);
        try
        {
          var certificateRequest = new CertificateRequest(subjectName, rsaKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
          certificateRequest.CertificateExtensions.Add(sanBuilder.Build(false));
          certificateRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
          certificateRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(certificateRequest.PublicKey, false));
          certificateRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.NonRepudiation | X509KeyUsageFlags.DigitalSignature, false));
          OidCollection extendedKeyUsage = new OidCollection();
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.8"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.1"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.2"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.3"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.4"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.8"));
          extendedKeyUsage.Add(new Oid("1.3.6.1.5.5.7.3.9"));
          certificateRequest.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(extendedKeyUsage, true));
          // Valid from one day before now, so a peer whose clock lags slightly still accepts it,
          // and for 36500 days, roughly a hundred years.
          X509Certificate2 certificate = certificateRequest.CreateSelfSigned(DateTime.UtcNow.AddDays(-1.0), DateTime.UtcNow.AddDays(36500.0));
          applicationCertificate = new X509Certificate2(certificate.Export(X509ContentType.Pfx, ""), "", X509KeyStorageFlags.DefaultKeySet);
          RSAParameters parameters = rsaKey.ExportParameters(true);
          File.WriteAllText(certificatePath, UASecurity.ExportPEM(applicationCertificate));
          File.WriteAllText(keyPath, UASecurity.ExportRSAPrivateKey(parameters));
          applicationPrivateKey = new RSACng();
          applicationPrivateKey.ImportParameters(parameters);
        }
        finally
        {
          if (rsaKey != null)
          {
            rsaKey.Dispose();
          }
        }
      }
    }

    public SVClientUa(string Target, int Port, string Path, int Timeout, DriverStatus driverStatus)
      : base(Target, Port, Path, Timeout, 262144)
    {
      this.lTagsMonitored = new List<ITag>();
      this.driverStatus = driverStatus;
      this.LoadOrCreateCertificate();
    }

    /// <summary>
    /// Each notification is handled in its own try, so an exception for one handle is logged and
    /// the loop goes on with the next. clientHandles and notifications are paired by index.
    /// </summary>
    public override void NotifyDataChangeNotifications(uint subscrId, uint[] clientHandles, DataValue[] notifications)
    {
      int index = 0;
      while (index < clientHandles.Length)
      {
        try
        {
          if (this.lTagsMonitored != null && notifications.Length > index)
          {
            int clientHandle = (int) clientHandles[index];
            if (this.lTagsMonitored.Count > clientHandle)
            {
              ITag tagFromClientHandle = this.lTagsMonitored[clientHandle];
              object value = null;
              // A one-element array is unwrapped to its element and an empty array yields null;
              // arrays of two or more are kept whole for vector tags.
              Array array = notifications[index].Value as Array;
              if (array != null)
              {
                if (array.Length > 1)
                {
                  value = array;
                }
                else
                {
                  foreach (object item in array)
                    value = item;
                }
              }
              else
              {
                value = notifications[index].Value;
              }
              // ReferenceEquals only skips the very same object, so boxed copies of an equal value
              // pass; value equality is checked later in SetAndCheckTagValue.
              if (tagFromClientHandle != null
                  && (tagFromClientHandle.OPCAccess.ValueInt == 0 || tagFromClientHandle.OPCAccess.ValueInt == 2)
                  && !ReferenceEquals(tagFromClientHandle.Value.Value, value))
              {
                Array values = value as Array;
                if (values != null)
                {
                  // Element i of the array goes to the i-th tag returned for that length; for
                  // example, three values fill three vector tags.
                  List<ITag> vectorTags = TagManager.GetVectorTags(tagFromClientHandle, values.Length);
                  if (vectorTags != null)
                  {
                    for (int i = 0; i < vectorTags.Count; ++i)
                    {
                      this.SetAndCheckTagValue(vectorTags[i], values.GetValue(i));
                    }
                  }
                }
                else
                {
                  this.SetAndCheckTagValue(tagFromClientHandle, value);
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.SVxOne, "SVClientUa.NotifyDataChangeNotifications: " + ex.Message);
        }
        ++index;
      }
    }

    /// <summary>
    /// An unchanged value with quality 192 returns without logging. An unchanged value with any
    /// other quality only has its quality set to 192. A changed value is written, then its quality
    /// is forced to 192 unless it is 65, 66 or 192. Both non-returning paths log and update the
    /// driver status.
    /// </summary>
    private void SetAndCheckTagValue(ITag tag, object value)
    {
      if (tag == null)
        return;
      if (object.Equals(tag.Value.Value, value))
      {
        if (tag.Quality.ValueInt == 192)
          return;
        tag.Quality.Value = 192;
      }
      else
      {
        // The shared EngineInfo is relabelled with the tag's server and group before each write;
        // for example, server A and group G give "A_G".
        EngineInfo.Info = tag.CommUri.Server + "_" + tag.CommUri.Group;
        tag.SetValueWithEngineInfo(value, EngineInfo);
        int quality = tag.Quality.ValueInt;
        if (quality != 66 && quality != 65 && quality != 192)
          tag.Quality.Value = 192;
      }
      // For Target "plc1" and Path "ua" the source reads "plc1/ua"; an empty Path leaves just
      // "plc1".
      string source = this.Target + (string.IsNullOrEmpty(this.Path) ? "" : "/" + this.Path);
      string text = string.Format(StringTable.OPCUAClient_Read, source, tag.CommUri.Item, value);
      RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.SVxOne, text);
      // Copied to a local before the null check, so the check and the call use the same reference.
      var status = driverStatus;
      if (status != null)
        status.UpdateStatusTag(0, 1);
    }

    /// <summary>
    /// Events are not mapped to tags; each handle's fields are written comma-joined to the console,
    /// with notifications indexed like clientHandles.
    /// </summary>
    public override void NotifyEventNotifications(uint subscrId, uint[] clientHandles, object[][] notifications)
    {
      int index = 0;
      while (index < clientHandles.Length)
      {
        Console.WriteLine("subscrId {0} handle {1}: {2}", subscrId, clientHandles[index], string.Join(",", notifications[index]));
        ++index;
      }
    }
  }
}
