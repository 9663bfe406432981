/*
 * Models an access-cache-attributes-info element with three Nullable<int> settings:
 * harvest-timeout, refresh-period-negative and refresh-period-positive. Each has a private bool
 * and an XmlIgnore'd Specified property. The value setter raises the flag, so XmlSerializer writes
 * only the members that have been assigned. With no setters called, the element has no children.
 */
namespace GaldaLor.Filer.Cluster.Exports
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("access-cache-attributes-info")]
    public partial class AccessCacheAttributesInfo : global::GaldaLor.NaSerializable
    {
        private global::System.Nullable<int> HarvestTimeoutField;

        private bool HarvestTimeoutFieldField;

        private global::System.Nullable<int> RefreshPeriodNegativeField;

        private bool RefreshPeriodNegativeFieldField;

        private global::System.Nullable<int> RefreshPeriodPositiveField;

        private bool RefreshPeriodPositiveFieldField;

        [System.Xml.Serialization.XmlElementAttribute("harvest-timeout")]
        public global::System.Nullable<int> HarvestTimeout
        {
            get
            {
                return this.HarvestTimeoutField;
            }
            set
            {
                this.HarvestTimeoutField = value;
                // Any assignment raises the flag. HarvestTimeout = 30 writes harvest-timeout 30,
                // and HarvestTimeout = null still marks the member as present.
                this.HarvestTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// Presence switch read by XmlSerializer through the Specified naming pattern. Set it to
        /// false to leave harvest-timeout out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HarvestTimeoutSpecified
        {
            get
            {
                return this.HarvestTimeoutFieldField;
            }
            set
            {
                this.HarvestTimeoutFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("refresh-period-negative")]
        public global::System.Nullable<int> RefreshPeriodNegative
        {
            get
            {
                return this.RefreshPeriodNegativeField;
            }
            set
            {
                this.RefreshPeriodNegativeField = value;
                // The negative and positive refresh periods are separate members with separate
                // flags; neither is derived from the other.
                this.RefreshPeriodNegativeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefreshPeriodNegativeSpecified
        {
            get
            {
                return this.RefreshPeriodNegativeFieldField;
            }
            set
            {
                this.RefreshPeriodNegativeFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("refresh-period-positive")]
        public global::System.Nullable<int> RefreshPeriodPositive
        {
            get
            {
                return this.RefreshPeriodPositiveField;
            }
            set
            {
                this.RefreshPeriodPositiveField = value;
                // Flag raised on every assignment, as for the other two settings.
                this.RefreshPeriodPositiveSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefreshPeriodPositiveSpecified
        {
            get
            {
                return this.RefreshPeriodPositiveFieldField;
            }
            set
            {
                this.RefreshPeriodPositiveFieldField = value;
            }
        }
    }
}
