using System;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.LoggingService
{
    /// <summary>
    /// Reads a certificate store of another machine (\\machine\store, local-machine stores).
    /// </summary>
    public class CertStoreReader
    {
        private readonly string _machineName;

        public CertStoreReader(string machineName)
        {
            _machineName = machineName;
        }

        public X509Certificate2Collection GetCertificates(CertStoreName storeName)
        {
            X509Store store = new X509Store("\\\\" + _machineName + "\\" + storeName.GetDescription(), StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                return store.Certificates;
            }
            finally
            {
                store.Close();
            }
        }
    }

    public static class MyEnumExtensions
    {
        public static string GetDescription(this CertStoreName value)
        {
            var attribute = typeof(CertStoreName).GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// The store whose description or name matches the text (case ignored); Unknown otherwise.
        /// </summary>
        public static CertStoreName StrToEnum(string value)
        {
            foreach (CertStoreName name in Enum.GetValues(typeof(CertStoreName)))
            {
                if (string.Equals(name.GetDescription(), value, StringComparison.OrdinalIgnoreCase) || string.Equals(name.ToString(), value, StringComparison.OrdinalIgnoreCase))
                    return name;
            }
            return CertStoreName.Unknown;
        }
    }
}
