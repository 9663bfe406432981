using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    /// <summary>
    /// <b>iscsi-tpgroup-destroy</b> is an API to remove specified target portal group.
    /// </summary>
    [XmlRoot("iscsi-tpgroup-destroy")]
    public partial class IscsiTpgroupDestroy : NaApi<IscsiTpgroupDestroyResult>
    {
        private int? TpgroupTagField;
        /// <summary>
        /// The unique target portal group tag of the target portal to be removed.
        /// </summary>
        [XmlElement("tpgroup-tag")]
        public int? TpgroupTag
        {
            get { return TpgroupTagField; }
            // Unlike the optional settings elsewhere, this setter keeps no specified flag; the tag
            // alone picks the group to remove.
            set { TpgroupTagField = value; }
        }
    }
}
