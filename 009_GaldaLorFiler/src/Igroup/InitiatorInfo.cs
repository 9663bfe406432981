/*
 * One initiator-info element carrying a single initiator node name, serialized through the
 * NaSerializable base rather than as a call of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Igroup
{
    [XmlRoot("initiator-info")]
    public partial class InitiatorInfo : NaSerializable
    {
        /// <summary>
        /// Kept as raw text; the node name is not parsed or validated here.
        /// </summary>
        private string InitiatorNameField;
        /// <summary>
        /// <para>An iSCSI/FCP initiator node name.</para>
        ///
        /// </summary>
        [XmlElement("initiator-name")]
        public string InitiatorName
        {
            get
            {
                return InitiatorNameField;
            }
            set
            {
                InitiatorNameField = value;
            }
        }
    }
}
