/*
 * Describes an SSH data source that runs Script on a remote host to supply a workflow parameter's
 * values. Besides user and password it carries key material: passphrase, certificate and user
 * certificate. Its related parameter, data source type and control type come both as ids and as
 * references.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_SSH_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// Nullable. A null value leaves the source unlinked by id, while WF_Parameter can still be
        /// set on its own.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public int ID_DataSourceType { get; set; }
        [DataMember]
        public string Host { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Script { get; set; }
        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string Passphrase { get; set; }
        [DataMember]
        public string Certificate { get; set; }
        /// <summary>
        /// Nullable, so a missing port arrives as null and not as 0. Readers must handle null
        /// before they use it as a number.
        /// </summary>
        [DataMember]
        public Nullable<int> Port { get; set; }
        [DataMember]
        public string UserCert { get; set; }
        [DataMember]
        public string Machine { get; set; }
    
        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
