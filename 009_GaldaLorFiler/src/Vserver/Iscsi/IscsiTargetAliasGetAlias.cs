using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi {
    /// <summary>
    /// Returns the iSCSI Qualified Name (iQN) alias, if configured.
    /// </summary>
    [XmlRoot("iscsi-target-alias-get-alias")]
    public class IscsiTargetAliasGetAlias : NaApi<IscsiTargetAliasGetAliasResult> {
    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// iscsi-target-alias-get-alias
    /// </summary>
    [XmlRoot("results")]
    public class IscsiTargetAliasGetAliasResult : ApiResult {
        /// <summary>
        /// Stays null when the response has no alias-name element.
        /// </summary>
        [XmlElement("alias-name")]
        public string AliasName {
            get;
            set;
        }

        /// <summary>
        /// Stays null when the response has no is-alias-assigned element, so null is distinct from
        /// false.
        /// </summary>
        [XmlElement("is-alias-assigned")]
        public Nullable<bool> IsAliasAssigned {
            get;
            set;
        }

    }
}
