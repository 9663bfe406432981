/*
 * Request for group-mapping-delete, typed to GroupMappingDeleteResult, naming a direction string
 * and a position.
 */
namespace GaldaLor.Filer.Vserver.GroupMapping {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("group-mapping-delete")]
    public class GroupMappingDelete : NaApi<GroupMappingDeleteResult> {
        
        private string directionField;
        
        private Nullable<int> positionField;
        
        public GroupMappingDelete() {
        }
        
        /// <summary>
        /// Direction is passed through as given.
        /// </summary>
        [XmlElement("direction")]
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <summary>
        /// Position is a nullable int with no Specified flag; values above 2147483647 cannot be
        /// held, and nothing here checks the range.
        /// </summary>
        [XmlElement("position")]
        public Nullable<int> Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
    }
}
