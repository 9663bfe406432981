/*
 * Reply of iscsi-node-get-name: the results element yields one node-name string and nothing else
 * beyond what ApiResult holds.
 */
using GaldaLor.Filer.Iscsi;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    [XmlRoot("results")]
    public partial class IscsiNodeGetNameResult : ApiResult
    {
        /// <summary>
        /// Null if the reply omits node-name; the text is stored as received.
        /// </summary>
        private string NodeNameField;
        /// <summary>
        /// <para>The iSCSI node name (includes target add).</para>
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return NodeNameField;
            }
            set
            {
                NodeNameField = value;
            }
        }
    }
}
