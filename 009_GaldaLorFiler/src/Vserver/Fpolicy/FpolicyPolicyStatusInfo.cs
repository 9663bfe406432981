using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("fpolicy-policy-status-info")]
    public partial class FpolicyPolicyStatusInfo : NaSerializable
    {
        private string PolicyNameField;
        private int? SequenceNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SequenceNumberSpecified;
        private bool? StatusField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusSpecified;
        private string VserverField;
        /// <summary>
        /// Name of the File Policy managed by FPolicy.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return PolicyNameField; }
            // A name configured within Vserver, so read it together with that field.
            set { PolicyNameField = value; }
        }

        /// <summary>
        /// The file policy processing sequence number.
        /// </summary>
        [XmlElement("sequence-number")]
        public int? SequenceNumber
        {
            get { return SequenceNumberField; }
            set
            {
                SequenceNumberField = value;
                // Position of this policy in processing order, as the server reports it.
                SequenceNumberSpecified = true;
            }
        }

        /// <summary>
        /// This parameter specifies whether the File Policy managed by 
        /// FPolicy is 'on' or 'off'. The value of true indicates ON and false
        /// indicates OFF.
        /// </summary>
        [XmlElement("status")]
        public bool? Status
        {
            get { return StatusField; }
            set
            {
                StatusField = value;
                // True means on and false means off. Null means no value was ever assigned, a
                // third state distinct from off.
                StatusSpecified = true;
            }
        }

        /// <summary>
        /// Vserver containing the FPolicy configuration.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
