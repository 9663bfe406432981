/*
 * Configures an Active Directory data source for a workflow parameter: object type, LDAP path,
 * filter and display attribute, together with the data source type and control type it uses.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_AD_DataSource_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// ID_WF_Parameter is nullable, so a data source row can exist without a parameter;
        /// ID_DataSourceType and ID_Control_Type are required ints.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public int ID_DataSourceType { get; set; }
        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string ADObjectType { get; set; }
        [DataMember]
        public string LDAP { get; set; }
        [DataMember]
        public string Filter { get; set; }
        [DataMember]
        public string LDAP_DisplayName { get; set; }
        /// <summary>
        /// IsDefault may be true, false or null.
        /// </summary>
        [DataMember]
        public Nullable<bool> IsDefault { get; set; }

        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
