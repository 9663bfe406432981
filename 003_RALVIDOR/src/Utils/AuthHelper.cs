/*
 * AuthHelper reads the claims of a JSON Web Token and accepts them only when its signature checks
 * out. DecodeJWTToken base64url-decodes the payload segment into a JWTInfo and then calls
 * VerifyJWTToken on the whole token. VerifyJWTToken recomputes an HMAC-SHA256 over
 * "header.payload" and compares it with the third segment. Every failure returns null or false
 * instead of throwing.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace RALVIDOR.Utils
{
    static public class AuthHelper
    {
        /// <summary>
        /// A token with fewer than two dot-separated segments, invalid Base64 or malformed JSON
        /// ends in the catch and returns null.
        /// </summary>
        public static JWTInfo DecodeJWTToken(string jwt)
        {
            try
            {
                String payload = jwt.Split('.')[1];

                // This converts base64url to standard Base64 by swapping '-' and '_' back to '+'
                // and '/'.
                payload = payload.Replace('-', '+').Replace('_', '/');
                // Padding is restored to a multiple of four. For example, a 10-character segment
                // gets 4 - 10 % 4 = 2 '=' characters.
                if (payload.Length % 4 != 0)
                {
                    payload = payload + new string('=', 4 - payload.Length % 4);
                }

                Byte[] newBytes = Convert.FromBase64String(payload);
                string tmpText = System.Text.Encoding.UTF8.GetString(newBytes);

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                JWTInfo json = serializer.Deserialize<JWTInfo>(tmpText);

                // validate token
                if (VerifyJWTToken(jwt))
                {
                    return json;
                }
                else return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Verify if jwt signature is correct
        /// </summary>
        public static bool VerifyJWTToken(string jwt)
        {
            // The header and payload are decoded only so that bad Base64 throws and returns false;
            // their decoded text isn't used in the check.
            try
            {
                var jwtArray = jwt.Split('.');
                var header = jwtArray[0].Replace('-', '+').Replace('_', '/');
                if (header.Length % 4 != 0)
                {
                    header = header + new string('=', 4 - header.Length % 4);
                }
                Byte[] headerBytes = Convert.FromBase64String(header);
                string tmpText = System.Text.Encoding.UTF8.GetString(headerBytes);

                var payload = jwtArray[1].Replace('-', '+').Replace('_', '/');
                if (payload.Length % 4 != 0)
                {
                    payload = payload + new string('=', 4 - payload.Length % 4);
                }

                Byte[] payloadBytes = Convert.FromBase64String(payload);
                tmpText = System.Text.Encoding.UTF8.GetString(payloadBytes);

                // signature
                var signature = jwtArray[2];

                //Verify signature
                string hashedstring = jwtArray[0] + "." + jwtArray[1];
                
                // The HMAC key is decoded from a fixed Base64 string in the code. The header's
                // contents don't choose the algorithm; HMAC-SHA256 is always used.
                Byte[] key = Convert.FromBase64String("CLIENT_SECRET_PLACEHOLDER");

                Byte[] combinedString = Encoding.UTF8.GetBytes(hashedstring);

                // The computed hash is encoded as unpadded base64url so it can be compared
                // character for character with the token's signature segment.
                string tmp_signature = Convert.ToBase64String(HashHMAC(key, combinedString))
                    .Replace('+', '-').Replace('/', '_').Replace("=", "");


                if (FixedTimeEquals(signature, tmp_signature)) return true;
                else return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This compares the strings without stopping at the first difference. The length mismatch
        /// is XORed into diff, and each shared byte's XOR is ORed in. For example, "ab" against
        /// "abc" gives diff = 2 ^ 3 = 1, so the result is false.
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            byte[] x = Encoding.UTF8.GetBytes(a);
            byte[] y = Encoding.UTF8.GetBytes(b);
            int diff = x.Length ^ y.Length;
            for (int i = 0; i < x.Length && i < y.Length; i++)
            {
                diff |= x[i] ^ y[i];
            }
            return diff == 0;
        }

        private static byte[] HashHMAC(byte[] key, byte[] message)
        {
            var hash = new HMACSHA256(key);
            return hash.ComputeHash(message);
        }
    }

    /// <summary>
    /// JWTInfo holds the payload fields that JavaScriptSerializer maps by property name. All of
    /// them are strings, including exp.
    /// </summary>
    public class JWTInfo
    {
        /// <summary>
        /// User login in this format <domain\user>
        /// </summary>
        public string username { get; set; }
        public string domain { get; set; }
        public string loggedin { get; set; }
        /// <summary>
        /// Tenantid
        /// </summary>
        public string tenantid { get; set; }
        public string userid { get; set; }
        public string exp { get; set; }
        /// <summary>
        /// Date when token was issues, not used yet
        /// </summary>
        public string dateIssued { get; set; }
        // Displayname
        public string displayname { get; set; }
    }
}
