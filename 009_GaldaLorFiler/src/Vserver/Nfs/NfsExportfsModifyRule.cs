/*
 * Describes the nfs-exportfs-modify-rule request, which carries a persistent flag and a rule
 * element built from ExportsRuleInfo, together with its memberless NfsExportfsModifyRuleResult
 * reply. Persistent is a nullable bool with no Specified companion, so its setter only stores the
 * value.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("nfs-exportfs-modify-rule")]
    public partial class NfsExportfsModifyRule : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nfs.NfsExportfsModifyRuleResult>
    {
        private bool? PersistentField;
        private GaldaLor.Filer.Vserver.Nfs.ExportsRuleInfo RuleField;
        [System.Xml.Serialization.XmlElementAttribute("persistent")]
        public bool? Persistent
        {
            get
            {
                return this.PersistentField;
            }
            set
            {
                this.PersistentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public GaldaLor.Filer.Vserver.Nfs.ExportsRuleInfo Rule
        {
            get
            {
                return this.RuleField;
            }
            set
            {
                this.RuleField = value;
            }
        }
    }

    /// <summary>
    /// No members of its own; only what ApiResult declares is read.
    /// </summary>
    [XmlRoot("results")]
    public class NfsExportfsModifyRuleResult : ApiResult
    {
    }
}
