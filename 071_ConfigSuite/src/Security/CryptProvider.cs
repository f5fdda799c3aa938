/*
 * Names four symmetric cipher algorithms as enum values, from Rijndael at 0 to TripleDES at 3.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using ConfigSuite.AttributeHelper;

namespace ConfigSuite.Security
{
    public enum CryptProvider
    {
        Rijndael,
        RC2,
        DES,
        TripleDES
    }

}
