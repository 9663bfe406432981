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
    [XmlRootAttribute("quota-add-entry")]
    public partial class QuotaAddEntry : NaApi<QuotaAddEntryResult>
    {
        private string DiskLimitField;
        private string FileLimitField;
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;
        #region Properties
        /// <summary>
        /// <para>Limit of disk space (in KB) allowed for the quota target.
        /// If not specified, there is no disk space limit.
        /// </para>
        /// </summary>
        [XmlElement("disk-limit")]
        public string DiskLimit 
        { 
            get { return this.DiskLimitField; }
            set 
            { 
                // A string of KB, not a number. It is passed through without parsing. Leaving it
                // null means no disk limit.
                this.DiskLimitField = value;
            } 
        }

        /// <summary>
        /// <para>Limit of number of files allowed for the quota target.
        /// If not specified, there is no file limit.
        /// </para>
        /// </summary>
        [XmlElement("file-limit")]
        public string FileLimit 
        { 
            get { return this.FileLimitField; }
            set 
            { 
                // A string count, passed through without parsing. Null means no file limit.
                this.FileLimitField = value;
            } 
        }

        /// <summary>
        /// <para>The qtree in which the quota entry should be added. If no value is specified,
        /// the quota entry defined in the root qtree of the specified
        /// volume is added. This element is ignored for group quotas.</para>
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree 
        { 
            get { return this.QtreeField; }
            set 
            { 
                // Null adds the entry to the root qtree of the volume. The value is ignored for
                // group quotas.
                this.QtreeField = value;
            } 
        }

        /// <summary>
        /// <para>The target of the quota entry to be added. This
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
                // May be a UNIX name, a Windows name, a uid or a GID, matching QuotaType.
                this.QuotaTargetField = value;
            } 
        }

        /// <summary>
        /// <para>The type of quota to be added. This
        /// must be one of: user, group, or tree.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "user" : Add user quota
        /// </li>
        /// <li> "group" : Add group quota
        /// </li>
        /// <li> "tree" : Add tree quota
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("quota-type")]
        public string QuotaType 
        { 
            get { return this.QuotaTypeField; }
            set 
            { 
                // Must be user, group or tree; this is not checked on assignment.
                this.QuotaTypeField = value;
            } 
        }

        /// <summary>
        /// <para>Soft limit of disk space (in KB) allowed for the quota target.</para>
        /// </summary>
        [XmlElement("soft-disk-limit")]
        public string SoftDiskLimit 
        { 
            get { return this.SoftDiskLimitField; }
            set 
            { 
                // In KB, as text.
                this.SoftDiskLimitField = value;
            } 
        }

        /// <summary>
        /// <para>Threshold for number of files allowed as a soft limit for the quota target.</para>
        /// </summary>
        [XmlElement("soft-file-limit")]
        public string SoftFileLimit 
        { 
            get { return this.SoftFileLimitField; }
            set 
            { 
                // A file count, as text.
                this.SoftFileLimitField = value;
            } 
        }

        /// <summary>
        /// <para>Threshold (in KB) for quota.  If soft-disk-limit is not specified, quota-target is
        /// new to the quotas file on the specified volume, and the disk-limit value is
        /// greater than the threshold value, the soft-disk-limit value will default
        /// to the threshold value.
        /// </para>
        /// </summary>
        [XmlElement("threshold")]
        public string Threshold 
        { 
            get { return this.ThresholdField; }
            set 
            { 
                // Example: disk-limit 1000 KB and threshold 800 KB, with no soft-disk-limit, for a
                // target new to the quotas file, gives a soft-disk-limit of 800 KB. This happens
                // because 1000 is greater than 800.
                this.ThresholdField = value;
            } 
        }

        /// <summary>
        /// <para>The volume in which the quota entry should be added.</para>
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
