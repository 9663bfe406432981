/*
 * Holds process-wide helpers for the REST API behind one instance created on first use: a decoder
 * for user values, a fixed version string and a check for an internal request header.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Text;

namespace RALVIDOR.Flowster.RestApi
{
    public class GlobalData
    {
        /// <summary>
        /// Built on the first read and reused afterwards; the private constructor keeps any other
        /// instance from being made.
        /// </summary>
        public static GlobalData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalData();
                }
                return _instance;
            }
        }
        private static GlobalData _instance;
        private GlobalData() { }

        /// <summary>
        /// Only the empty string skips decryption; any other value, null included, goes to AES, and
        /// on any exception the input comes back unchanged, so callers get plain text either way.
        /// </summary>
        public string DecodeUser(string uservalue)
        {
            if (uservalue == "")
                return "";
            else
            {
                try
                {
                    var decrypteduser = Decrypt.WithAES(uservalue, Globals.GetString(Globals.lsb));
                    return decrypteduser;
                }
                catch (Exception)
                {
                    return uservalue;
                }
            }
        }

        public string FlowsterVersion
        {
            get
            {
                return "5.5.3";
            }
        }

        /// <summary>
        /// Only the presence of the header key counts; its value is never read.
        /// </summary>
        internal static bool IsFromPortal(IHeaderDictionary headers)
        {
            return headers.ContainsKey("__IsFromFlowsterInternal__");            
        }
    }
}
