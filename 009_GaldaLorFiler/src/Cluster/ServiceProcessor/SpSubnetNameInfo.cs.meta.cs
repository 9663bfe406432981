/*
 * Holds two independent subnet-name strings, mapped to <subnet-name-v4> and <subnet-name-v6> under
 * an <sp-subnet-name-info> root.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("sp-subnet-name-info")]
    public partial class SpSubnetNameInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Either name may be null on its own; a null value omits just that element.
        /// </summary>
        private string SubnetNameV4Field;
        private string SubnetNameV6Field;
        
        [System.Xml.Serialization.XmlElementAttribute("subnet-name-v4")]
        public string SubnetNameV4 {
            get {
                return SubnetNameV4Field;
            }
            set {
                SubnetNameV4Field = value;
            }
        }
        
        /// <summary>
        /// No check ties the two names together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("subnet-name-v6")]
        public string SubnetNameV6 {
            get {
                return SubnetNameV6Field;
            }
            set {
                SubnetNameV6Field = value;
            }
        }
    }
}
