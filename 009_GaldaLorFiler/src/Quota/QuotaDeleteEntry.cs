using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Quota
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ENTRYEXISTS</li>
    /// <li>NONODE</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("quota-delete-entry")]
    public partial class QuotaDeleteEntry : NaApi<QuotaDeleteEntryResult>
    {
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string VolumeField;
        #region Properties
        /// <summary>
        /// <para>The qtree in which the entry should be deleted. If no value is specified,
        /// the quota entry defined in the root qtree of the specified
        /// volume is deleted. This element is ignored for group quotas.</para>
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree 
        { 
            get { return this.QtreeField; }
            set 
            { 
                // Leave null to address the root qtree of the volume. The value is ignored for
                // group quotas.
                this.QtreeField = value;
            } 
        }

        /// <summary>
        /// <para>The target of the quota entry to be deleted. This
        /// can either be a username or group name or a qtree name
        /// depending on whether the quota type is user/group/tree
        /// respectively. This may be specified as a UNIX name,
        /// a Windows name or a uid or GID.</para>
        /// </summary>
        [XmlElement("quota-target")]
        public string QuotaTarget 
        { 
            get { return this.QuotaTargetField; }
            set 
            { 
                // May be a UNIX name, a Windows name, a uid or a GID. It must match QuotaType, and
                // it is not checked here.
                this.QuotaTargetField = value;
            } 
        }

        /// <summary>
        /// <para>The type of quota to be deleted. This
        /// must be one of: user, group, or tree.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "user" : Delete user quota
        /// </li>
        /// <li> "group" : Delete group quota
        /// </li>
        /// <li> "tree" : Delete tree quota
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("quota-type")]
        public string QuotaType 
        { 
            get { return this.QuotaTypeField; }
            set 
            { 
                // Must be user, group or tree for the call to make sense, but no check is made on
                // assignment.
                this.QuotaTypeField = value;
            } 
        }

        /// <summary>
        /// <para>The volume in which the quota entry should be deleted.</para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume 
        { 
            get { return this.VolumeField; }
            set 
            { 
                // The volume name is stored as given.
                this.VolumeField = value;
            } 
        }
        #endregion
    }
}
