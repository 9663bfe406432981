/*
 * Describes the request that disables sis on a volume. XmlSerializer writes it as a sis-disable
 * element whose only child, path, comes from Path. The generic argument names SisDisableResult as
 * the matching result type.
 */
namespace GaldaLor.Filer.Sis {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Disable sis on a flexible volume.</para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("sis-disable")]
    public partial class SisDisable : GaldaLor.NaApi<GaldaLor.Filer.Sis.SisDisableResult> {
        /// <summary>
        /// Null until set. A null path is left out of the XML, and nothing here checks that a path
        /// is given.
        /// </summary>
        private string PathField;
        
        
        [System.Xml.Serialization.XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
