/*
 * Encrypts and decrypts strings with 256-bit AES in CBC mode, keyed from a password byte array,
 * and gives the ciphertext as Base64. Encrypt hashes the password with SHA-256, prepends a random
 * prefix whose length GetSaltSize derives from that hash, and passes the result to AES_Encrypt.
 * Decrypt repeats the hash, runs AES_Decrypt and strips the same number of leading bytes. Both
 * sides must use the same password bytes, because the key, the IV and the prefix length all come
 * from the password alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Helpers
{
    class AES
    {
        /// <summary>
        /// Derives the 32-byte key and then the 16-byte IV from one PBKDF2 stream of 1000
        /// iterations, with the password also used as the salt. The same password therefore always
        /// yields the same key and IV, and AES_Decrypt repeats these steps exactly, so the two must
        /// stay in step.
        /// </summary>
        internal static byte[] AES_Encrypt(byte[] bytesToBeEncrypted, byte[] passwordBytes)
        {
            byte[] encryptedBytes = null;
            byte[] saltBytes = passwordBytes;

            using (MemoryStream ms = new MemoryStream())
            {
                using (AesManaged AES = new AesManaged())
                {
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);

                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
                        // Closing the CryptoStream writes the final padded block, and reading ms
                        // before this would lose it. MemoryStream.ToArray still works after the
                        // stream has been closed.
                        cs.Close();
                    }
                    encryptedBytes = ms.ToArray();
                }
            }

            return encryptedBytes;
        }

        /// <summary>
        /// Mirror of AES_Encrypt using the decryptor. A wrong key or damaged input normally fails
        /// the padding check when the stream closes, and that throws.
        /// </summary>
        internal static byte[] AES_Decrypt(byte[] bytesToBeDecrypted, byte[] passwordBytes)
        {
            byte[] decryptedBytes = null;
            byte[] saltBytes = passwordBytes;

            using (MemoryStream ms = new MemoryStream())
            {
                using (AesManaged AES = new AesManaged())
                {
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);

                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
                        cs.Close();
                    }
                    decryptedBytes = ms.ToArray();
                }
            }

            return decryptedBytes;
        }

        internal static string Encrypt(string text, byte[] passwordBytes)
        {
            // Converto il testo in array di bytes, serializzato in UTF-8
            byte[] tmpBytes = Encoding.UTF8.GetBytes(text);
            byte[] encryptedBytes = null;

            // The SHA-256 hash, always 32 bytes, replaces the caller's password for both key
            // derivation and prefix length, so passwords of any length are handled alike.
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);
            // Determino la size del salt
            int saltSize = GetSaltSize(passwordBytes);
            // Genero il salt
            byte[] saltBytes = GetRandomBytes(saltSize);
            // Ricostruisco l'array
            byte[] bytesToBeEncrypted = new byte[saltBytes.Length + tmpBytes.Length];
            for (int i = 0; i < saltBytes.Length; i++)
            {
                bytesToBeEncrypted[i] = saltBytes[i];
            }
            for (int i = 0; i < tmpBytes.Length; i++)
            {
                bytesToBeEncrypted[i + saltBytes.Length] = tmpBytes[i];
            }

            encryptedBytes = AES_Encrypt(bytesToBeEncrypted, passwordBytes);

            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// decryptedText is the Base64 ciphertext produced by Encrypt; text that is not valid
        /// Base64 throws FormatException.
        /// </summary>
        internal static string Decrypt(string decryptedText, byte[] passwordBytes)
        {
            byte[] tmpBytes = Convert.FromBase64String(decryptedText);
            byte[] decryptedBytes = null;

            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

            // The decrypted bytes are the random prefix followed by the UTF-8 text. saltSize must
            // be recomputed from the same hashed password to know where the text begins. A
            // decrypted length below saltSize makes the array allocation throw OverflowException.
            decryptedBytes = AES_Decrypt(tmpBytes, passwordBytes);
            // Determino la size del salt
            int saltSize = GetSaltSize(passwordBytes);
            // Ricostruisco l'array
            byte[] outBytes = new byte[decryptedBytes.Length - saltSize];
            for (int i = saltSize; i < decryptedBytes.Length; i++)
            {
                outBytes[i - saltSize] = decryptedBytes[i];
            }

            return Encoding.UTF8.GetString(outBytes);
        }

        /// <summary>
        /// Turns two PBKDF2 bytes into a prefix length: it writes each byte in decimal, joins the
        /// strings and adds up all the digits. Example: bytes 7 and 200 give "7200", so the length
        /// is 7+2+0+0 = 9. Each byte adds at most 19 (from 199), so the result lies between 0 and
        /// 38 and depends only on passwordBytes.
        /// </summary>
        internal static int GetSaltSize(byte[] passwordBytes)
        {
            // Dato il passwordBytes ricavo un salt fisso, e ne sommo le cifre
            var key = new Rfc2898DeriveBytes(passwordBytes, passwordBytes, 1000);
            byte[] fixedSalt = key.GetBytes(2);
            StringBuilder i = new StringBuilder();
            foreach (byte b in fixedSalt)
            {
                i.Append(Convert.ToInt32(b).ToString());
            }

            int sumString = 0;
            string i2 = i.ToString();
            foreach (char cTmp in i2)
            {
                int iTmp = Convert.ToInt32(cTmp.ToString());
                sumString += iTmp;
            }
            return sumString;
        }

        /// <summary>
        /// Fills the buffer from the system cryptographic random generator; a length of 0 gives an
        /// empty array.
        /// </summary>
        internal static byte[] GetRandomBytes(int length)
        {
            byte[] output = new byte[length];

            var provider = RandomNumberGenerator.Create();
            provider.GetBytes(output);
            return output;
        }
    }
}
