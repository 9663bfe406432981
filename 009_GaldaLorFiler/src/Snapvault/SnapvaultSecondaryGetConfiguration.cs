/*
 * Maps a lookup that sends one secondary-path string and reads back one SnapvaultConfigurationInfo
 * object from a configuration element.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-secondary-get-configuration")]
    public class SnapvaultSecondaryGetConfiguration : NaApi<SnapvaultSecondaryGetConfigurationResult> {
        
        private string secondaryPathField;

        [System.Xml.Serialization.XmlElementAttribute("secondary-path")]
        public string SecondaryPath {
            get {
                return this.secondaryPathField;
            }
            set {
                this.secondaryPathField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultSecondaryGetConfigurationResult : ApiResult {
        
        /// <summary>
        /// Stays null if the reply carries no configuration element, so callers check it before
        /// reading nested values.
        /// </summary>
        private SnapvaultConfigurationInfo configurationField;

        [System.Xml.Serialization.XmlElementAttribute("configuration")]
        public SnapvaultConfigurationInfo Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
    }
}
