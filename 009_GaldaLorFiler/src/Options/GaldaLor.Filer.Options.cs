/*
 * Maps the options-get request, which names one option, to a reply carrying that option's value
 * and cluster constraint as strings.
 */
namespace GaldaLor.Filer.Options {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("options-get")]
    public class OptionsGet : GaldaLor.NaApi<GaldaLor.Filer.Options.OptionsGetResult> {
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class OptionsGetResult : GaldaLor.ApiResult {
        private string clusterConstraintField;

        /// <summary>
        /// Value is kept as text whatever the option's type, so callers convert it themselves.
        /// Either field stays null if its element is missing.
        /// </summary>
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-constraint")]
        public string ClusterConstraint {
            get {
                return this.clusterConstraintField;
            }
            set {
                this.clusterConstraintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("value")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
