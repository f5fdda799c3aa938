// Stand-in for the LibUA OPC UA stack: the PEM helpers 027/090 use to save and load their
// application certificate and key. Done with the PEM support of System.Security.Cryptography.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LibUA.Core
{
    public static class UASecurity
    {
        public static RSAParameters ImportRSAPrivateKey(string pem)
        {
            using RSA rsa = RSA.Create();
            rsa.ImportFromPem(pem);
            return rsa.ExportParameters(true);
        }

        public static string ExportRSAPrivateKey(RSAParameters parameters)
        {
            using RSA rsa = RSA.Create(parameters);
            return rsa.ExportRSAPrivateKeyPem();
        }

        public static string ExportPEM(X509Certificate2 certificate)
        {
            return certificate.ExportCertificatePem();
        }
    }
}
