/*
 * Carries a licensing Product's descriptive strings in a data contract, either left empty or
 * copied field by field.
 */
using RALVIDOR.Base;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses
{
    /// <summary>
    /// Product props
    /// </summary>
    [DataContract]
    public class ProductHelper
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string ReleaseDate { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Developer { get; set; }

        [DataMember]
        public string Partner { get; set; }

        [DataMember]
        public string LicenseType { get; set; }

        public ProductHelper()
        {
        }

        /// <summary>
        /// Copies all seven values as given, without a null check on prod; LicenseInfo and
        /// dCenterLicenseInfo pass a new empty Product when the license has none.
        /// </summary>
        public ProductHelper(Product prod)
        {
            Name = prod.Name;
            Version = prod.Version;
            ReleaseDate = prod.ReleaseDate;
            ID = prod.Id;
            Developer = prod.Developer;
            Partner = prod.Partner;
            LicenseType = prod.LicenseType;
        }
    }
}
