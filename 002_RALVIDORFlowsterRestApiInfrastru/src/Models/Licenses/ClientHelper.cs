/*
 * Copies a licensing Client into a data contract for serialization, either left empty or filled
 * field by field from a Client.
 */
using RALVIDOR.Base;
using RALVIDOR.Products;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses
{
    /// <summary>
    /// Client props
    /// </summary>
    [DataContract]
    public class ClientHelper
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string VAT { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Url { get; set; }

        public ClientHelper()
        {
        }

        /// <summary>
        /// Reads the client without a null check; LicenseInfo passes a new empty Client when its
        /// license has none. All six values are copied as given, the password included.
        /// </summary>
        public ClientHelper(Client client)
        {
            Name = client.Name;
            VAT = client.Vat;
            ID = client.Id;
            Username = client.Username;
            Password = client.Password;
            Url = client.Url;
        }
    }
}
