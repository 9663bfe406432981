/*
 * Models a managed-feature-status-info element made of three optional strings: feature-name, notes
 * and status. There are no Specified flags, so a null string is left out and any other value is
 * written as given.
 */
namespace GaldaLor.Filer.Cluster.Feature
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("managed-feature-status-info")]
    public partial class ManagedFeatureStatusInfo : global::GaldaLor.NaSerializable
    {
        private string FeatureNameField;

        private string NotesField;

        private string StatusField;

        [System.Xml.Serialization.XmlElementAttribute("feature-name")]
        public string FeatureName
        {
            get
            {
                return this.FeatureNameField;
            }
            set
            {
                this.FeatureNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("notes")]
        public string Notes
        {
            get
            {
                return this.NotesField;
            }
            set
            {
                this.NotesField = value;
            }
        }
        
        /// <summary>
        /// Status is free text here; the class neither restricts nor checks its values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
    }
}
