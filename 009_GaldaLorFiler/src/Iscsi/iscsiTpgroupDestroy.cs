/*
 * Sends the iscsi-tpgroup-destroy request, which identifies the group by its integer tpgroup-tag,
 * and maps the reply to a results type with no members of its own. The tag is passed through
 * without a range check.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-destroy", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupDestroy : NaApi<IscsiTpgroupDestroyResult> {
        private int? TpgroupTagField;
        [System.Xml.Serialization.XmlElement("tpgroup-tag")]
        public int? TpgroupTag
        {
            get { return TpgroupTagField; }
            set { TpgroupTagField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class IscsiTpgroupDestroyResult : ApiResult {
    }
}
