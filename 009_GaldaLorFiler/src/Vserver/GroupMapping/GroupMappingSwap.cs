/*
 * Request for group-mapping-swap, typed to GroupMappingSwapResult, carrying a direction and two
 * positions.
 */
namespace GaldaLor.Filer.Vserver.GroupMapping {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("group-mapping-swap")]
    public class GroupMappingSwap : NaApi<GroupMappingSwapResult> {
        
        private string directionField;
        
        private Nullable<int> positionField;
        
        /// <summary>
        /// WithPosition is a nullable long while Position is a nullable int, so only this member
        /// can carry values above 2147483647. Neither has a Specified flag, and no check compares
        /// the two.
        /// </summary>
        private Nullable<long> withPositionField;
        
        public GroupMappingSwap() {
        }
        
        [XmlElement("direction")]
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [XmlElement("position")]
        public Nullable<int> Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [XmlElement("with-position")]
        public Nullable<long> WithPosition {
            get {
                return this.withPositionField;
            }
            set {
                this.withPositionField = value;
            }
        }
    }
}
