// Stands in for SnmpSharpNet (not served here): the user-based security model of SNMPv3
// (RFC 3414 keys and HMAC-96 authentication with MD5 or SHA-1, RFC 3414 DES and RFC 3826 AES-128
// privacy). Triple-DES, AES-192 and AES-256 privacy are not provided by this stand-in.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace SnmpSharpNet
{
    public class UserSecurityModel
    {
        private static long salt = new Random().Next();

        public UserSecurityModel()
        {
            EngineId = new OctetString();
            SecurityName = new OctetString();
            AuthenticationSecret = new OctetString();
            PrivacySecret = new OctetString();
        }

        public OctetString EngineId { get; private set; }

        public int EngineBoots { get; set; }

        public uint EngineTime { get; set; }

        public OctetString SecurityName { get; private set; }

        public AuthenticationDigests Authentication { get; set; }

        public OctetString AuthenticationSecret { get; private set; }

        public PrivacyProtocols Privacy { get; set; }

        public OctetString PrivacySecret { get; private set; }

        private HashAlgorithm NewHash()
        {
            if (Authentication == AuthenticationDigests.MD5)
                return MD5.Create();
            return SHA1.Create();
        }

        /// <summary>The password's key localized to the engine (RFC 3414 A.2).</summary>
        private byte[] LocalizedKey(OctetString secret)
        {
            byte[] password = secret.ToArray();
            if (password.Length == 0)
                throw new SnmpException("SNMPv3 security needs a passphrase.");
            byte[] engine = EngineId.ToArray();
            using (HashAlgorithm hash = NewHash())
            {
                byte[] block = new byte[64];
                int index = 0;
                for (int count = 0; count < 1048576; count += 64)
                {
                    for (int i = 0; i < 64; i++)
                        block[i] = password[index++ % password.Length];
                    hash.TransformBlock(block, 0, 64, null, 0);
                }
                hash.TransformFinalBlock(block, 0, 0);
                byte[] key = hash.Hash;
                using (HashAlgorithm localize = NewHash())
                {
                    byte[] input = new byte[key.Length * 2 + engine.Length];
                    key.CopyTo(input, 0);
                    engine.CopyTo(input, key.Length);
                    key.CopyTo(input, key.Length + engine.Length);
                    return localize.ComputeHash(input);
                }
            }
        }

        internal byte[] Sign(byte[] message)
        {
            byte[] key = LocalizedKey(AuthenticationSecret);
            using (HMAC hmac = Authentication == AuthenticationDigests.MD5 ? (HMAC)new HMACMD5(key) : new HMACSHA1(key))
            {
                byte[] digest = hmac.ComputeHash(message);
                byte[] signature = new byte[12];
                Array.Copy(digest, signature, 12);
                return signature;
            }
        }

        internal byte[] Encrypt(byte[] plain, out byte[] privParameters)
        {
            byte[] key = LocalizedKey(PrivacySecret);
            long next = Interlocked.Increment(ref salt);
            if (Privacy == PrivacyProtocols.DES)
            {
                privParameters = Concat(BigEndian(EngineBoots), BigEndian((int)next));
                byte[] padded = new byte[(plain.Length + 7) / 8 * 8];
                plain.CopyTo(padded, 0);
                using (DES des = DES.Create())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.None;
                    return des.CreateEncryptor(Slice(key, 0, 8), DesIv(key, privParameters)).TransformFinalBlock(padded, 0, padded.Length);
                }
            }
            if (Privacy == PrivacyProtocols.AES128)
            {
                privParameters = Concat(BigEndian((int)(next >> 32)), BigEndian((int)next));
                return AesCfb(Slice(key, 0, 16), AesIv(privParameters), plain, true);
            }
            throw new SnmpException(Privacy + " privacy is not provided by this SNMP stand-in (DES and AES128 are).");
        }

        internal byte[] Decrypt(byte[] cipher, byte[] privParameters)
        {
            byte[] key = LocalizedKey(PrivacySecret);
            if (Privacy == PrivacyProtocols.DES)
            {
                using (DES des = DES.Create())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.None;
                    return des.CreateDecryptor(Slice(key, 0, 8), DesIv(key, privParameters)).TransformFinalBlock(cipher, 0, cipher.Length - cipher.Length % 8);
                }
            }
            if (Privacy == PrivacyProtocols.AES128)
                return AesCfb(Slice(key, 0, 16), AesIv(privParameters), cipher, false);
            throw new SnmpException("The reply is encrypted, and " + Privacy + " privacy is not provided by this SNMP stand-in.");
        }

        private static byte[] DesIv(byte[] key, byte[] salt)
        {
            byte[] iv = Slice(key, 8, 8);
            for (int i = 0; i < 8; i++)
                iv[i] ^= salt[i];
            return iv;
        }

        private byte[] AesIv(byte[] salt)
        {
            return Concat(BigEndian(EngineBoots), BigEndian((int)EngineTime), salt);
        }

        // AES in 128-bit cipher feedback mode, without padding.
        private static byte[] AesCfb(byte[] key, byte[] iv, byte[] input, bool encrypt)
        {
            byte[] output = new byte[input.Length];
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (ICryptoTransform block = aes.CreateEncryptor(key, null))
                {
                    byte[] feedback = (byte[])iv.Clone();
                    byte[] stream = new byte[16];
                    for (int offset = 0; offset < input.Length; offset += 16)
                    {
                        block.TransformBlock(feedback, 0, 16, stream, 0);
                        int count = Math.Min(16, input.Length - offset);
                        for (int i = 0; i < count; i++)
                            output[offset + i] = (byte)(input[offset + i] ^ stream[i]);
                        Array.Copy(encrypt ? output : input, offset, feedback, 0, count);
                    }
                }
            }
            return output;
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static byte[] Slice(byte[] data, int start, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, start, result, 0, length);
            return result;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return Ber.Join(parts);
        }
    }

    public interface IAgentParameters
    {
        SnmpVersion Version { get; }
    }

    /// <summary>Version and community of a v1 or v2c request.</summary>
    public class AgentParameters : IAgentParameters
    {
        public AgentParameters(OctetString community)
            : this(SnmpVersion.Ver1, community)
        {
        }

        public AgentParameters(SnmpVersion version, OctetString community)
        {
            Version = version;
            Community = community;
        }

        public SnmpVersion Version { get; set; }

        public OctetString Community { get; set; }
    }

    /// <summary>The engine and user of a v3 request: the engine values come from UdpTarget.Discovery.</summary>
    public class SecureAgentParameters : UserSecurityModel, IAgentParameters
    {
        public SnmpVersion Version
        {
            get { return SnmpVersion.Ver3; }
        }

        public void authPriv(string securityName, AuthenticationDigests authDigest, string authSecret, PrivacyProtocols privProtocol, string privSecret)
        {
            SecurityName.Set(securityName);
            Authentication = authDigest;
            AuthenticationSecret.Set(authSecret);
            Privacy = privProtocol;
            PrivacySecret.Set(privSecret);
        }

        internal void CopyTo(UserSecurityModel usm)
        {
            usm.EngineId.Set(EngineId);
            usm.EngineBoots = EngineBoots;
            usm.EngineTime = EngineTime;
            usm.SecurityName.Set(SecurityName);
            usm.Authentication = Authentication;
            usm.AuthenticationSecret.Set(AuthenticationSecret);
            usm.Privacy = Authentication == AuthenticationDigests.None ? PrivacyProtocols.None : Privacy;
            usm.PrivacySecret.Set(PrivacySecret);
        }
    }
}
