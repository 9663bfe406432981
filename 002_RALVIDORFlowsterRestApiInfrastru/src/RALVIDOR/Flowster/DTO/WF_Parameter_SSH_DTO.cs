/*
 * Holds the settings of one SSH data source for a workflow parameter: host, port, credentials,
 * passphrase, certificates, machine and script. WorkflowParameter_DTO lists this class as a known
 * type, so instances may travel inside its object-typed members. Port is nullable, so a record can
 * leave it unset, and IsReference = true keeps repeated instances as references on the wire.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_SSH_DTO
    {

       

        //****************************************************************************  
        // Main WF Parameter SSH properties
        //****************************************************************************   
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// FK to WF_Parameter. Each WorkflowParameter can have multiple DataSource.
        /// </summary>
        [DataMember]
        public int? ID_WF_Parameter { get; set; }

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

        [DataMember]
        public int? Port { get; set; }

        [DataMember]
        public string UserCert { get; set; }

        [DataMember]
        public string Machine { get; set; }

    }
}
