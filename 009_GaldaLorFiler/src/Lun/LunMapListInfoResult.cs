/*
 * Reply listing the initiator groups a LUN is mapped to. The item type is named by its fully
 * qualified GaldaLor.Filer.Igroup name rather than through a using directive.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Lun {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class LunMapListInfoResult : ApiResult {
        
        
        /// <summary>
        /// Null when &lt;initiator-groups&gt; is absent; each &lt;initiator-group-info&gt; child
        /// becomes one element, in document order.
        /// </summary>
        private GaldaLor.Filer.Igroup.InitiatorGroupInfo[] InitiatorGroupsField;
        
        /// <remarks/>
        [XmlArray("initiator-groups")]
        [XmlArrayItem("initiator-group-info")]
        public GaldaLor.Filer.Igroup.InitiatorGroupInfo[] InitiatorGroups {
            get {
                return this.InitiatorGroupsField;
            }
            set {
                this.InitiatorGroupsField = value;
            }
        }
    }
}
