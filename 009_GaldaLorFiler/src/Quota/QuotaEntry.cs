using System.Xml.Serialization;
namespace GaldaLor.Filer.Quota
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("quota-entry")]
    public partial class QuotaEntry : NaSerializable
    {
        private string LineField;
        private string QtreeField;
        private QuotaError QuotaErrorField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string VolumeField;
        #region Properties
        /// <summary>
        /// <para>The line in the quotas file that specifies the quota.</para>
        /// </summary>
        [XmlElement("line")]
        public string Line 
        { 
            get { return this.LineField; }
            set 
            { 
                // Holds the quotas-file line as text, not a line number.
                this.LineField = value;
            } 
        }

        /// <summary>
        /// <para>The qtree on which the quota is defined.</para>
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree 
        { 
            get { return this.QtreeField; }
            set 
            { 
                // The qtree is stored as given; null is kept as null.
                this.QtreeField = value;
            } 
        }

        /// <summary>
        /// <para>The error encountered when parsing the quota entry</para>
        /// </summary>
        [XmlElement("quota-error")]
        public QuotaError QuotaError 
        { 
            get { return this.QuotaErrorField; }
            set 
            { 
                // Holds a parse error for this entry. It is a nested object and is null when no
                // quota-error element was read.
                this.QuotaErrorField = value;
            } 
        }

        /// <summary>
        /// <para>The user or group or tree that the quota is placed on.</para>
        /// </summary>
        [XmlElement("quota-target")]
        public string QuotaTarget 
        { 
            get { return this.QuotaTargetField; }
            set 
            { 
                // The target may be a user, a group or a tree, depending on QuotaType.
                this.QuotaTargetField = value;
            } 
        }

        /// <summary>
        /// <para>Specifies the type of quota.</para>
        /// <para>Possible values:</para>
        /// <para><ul>
        /// <li> "user" : User quota
        /// </li>
        /// <li> "group" : Group quota
        /// </li>
        /// <li> "tree" : Tree quota
        /// </li>
        /// </ul></para>
        /// </summary>
        [XmlElement("quota-type")]
        public string QuotaType 
        { 
            get { return this.QuotaTypeField; }
            set 
            { 
                // Any string is accepted; user, group and tree are not enforced here.
                this.QuotaTypeField = value;
            } 
        }

        /// <summary>
        /// <para>The volume on which the quota is defined.</para>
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
