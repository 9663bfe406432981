/*
 * Models the cifs-share-access-control-delete request with three string inputs: share,
 * user-group-type and user-or-group, each omitted while null. CifsShareAccessControlDeleteResult
 * maps the results root and adds no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-share-access-control-delete")]
    public partial class CifsShareAccessControlDelete: NaApi<CifsShareAccessControlDeleteResult> {
        private string ShareField;
        /// <summary>
        /// UserGroupType is free text; nothing here limits it to a set of values before it is sent.
        /// </summary>
        private string UserGroupTypeField;
        private string UserOrGroupField;
        [XmlElement("share")]
        public string Share {
            get {
                return this.ShareField;
            }
            set {
                this.ShareField = value;
            }
        }
        
        [XmlElement("user-group-type")]
        public string UserGroupType {
            get {
                return this.UserGroupTypeField;
            }
            set {
                this.UserGroupTypeField = value;
            }
        }
        
        [XmlElement("user-or-group")]
        public string UserOrGroup {
            get {
                return this.UserOrGroupField;
            }
            set {
                this.UserOrGroupField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class CifsShareAccessControlDeleteResult : ApiResult {
    }
}
