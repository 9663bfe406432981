/*
 * Models an initiator-info element holding one initiator-name string, written only when non-null.
 */
namespace GaldaLor.Filer.Cluster.Igroup
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("initiator-info")]
    public partial class InitiatorInfo : global::GaldaLor.NaSerializable
    {
        private string InitiatorNameField;

        [System.Xml.Serialization.XmlElementAttribute("initiator-name")]
        public string InitiatorName
        {
            get
            {
                return this.InitiatorNameField;
            }
            set
            {
                this.InitiatorNameField = value;
            }
        }
    }
}
