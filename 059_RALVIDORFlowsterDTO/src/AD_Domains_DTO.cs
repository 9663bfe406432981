using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the AD_Domains table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class AD_Domains_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<bool> IsMachineDomain { get; set; }
        [DataMember]
        public string LDAP { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string ShortName { get; set; }
        [DataMember]
        public string SiteName { get; set; }
        [DataMember]
        public Nullable<bool> UseSSL { get; set; }
        [DataMember]
        public string Username { get; set; }
    }
}
