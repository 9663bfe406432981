/*
 * Plain holder of eight string properties named like the RSAParameters fields, giving an RSA key a
 * shape that a JSON serializer can read and write; it converts nothing itself.
 */
using NETCore.Encrypt.Extensions.Internal;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace NETCore.Encrypt.Extensions.Internal
{
    internal class RSAParametersJson
    {
        public string Modulus { get; set; }
        public string Exponent { get; set; }
        public string P { get; set; }
        public string Q { get; set; }
        public string DP { get; set; }
        public string DQ { get; set; }
        public string InverseQ { get; set; }
        public string D { get; set; }
    }
}
