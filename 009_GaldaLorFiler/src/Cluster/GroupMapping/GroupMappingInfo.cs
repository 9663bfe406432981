/*
 * Models a group-mapping-info element: direction, pattern, replacement and vserver strings plus a
 * Nullable<int> position. Only position has a Specified flag, which its setter raises. The class
 * holds the pattern and replacement as text and does not apply or validate them.
 */
namespace GaldaLor.Filer.Cluster.GroupMapping
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("group-mapping-info")]
    public partial class GroupMappingInfo : global::GaldaLor.NaSerializable
    {
        private string DirectionField;

        private string PatternField;

        /// <summary>
        /// The only numeric member. Its flag field follows it, and together they decide whether
        /// position is written.
        /// </summary>
        private global::System.Nullable<int> PositionField;

        private bool PositionFieldField;

        private string ReplacementField;

        private string VserverField;

        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public string Direction
        {
            get
            {
                return this.DirectionField;
            }
            set
            {
                this.DirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pattern")]
        public string Pattern
        {
            get
            {
                return this.PatternField;
            }
            set
            {
                this.PatternField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public global::System.Nullable<int> Position
        {
            get
            {
                return this.PositionField;
            }
            set
            {
                this.PositionField = value;
                // Raising the flag on set means Position = 0 is serialized as 0, not dropped as a
                // default.
                this.PositionSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer's presence switch for position. Set it to false to omit the element while
        /// keeping the value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PositionSpecified
        {
            get
            {
                return this.PositionFieldField;
            }
            set
            {
                this.PositionFieldField = value;
            }
        }
        
        /// <summary>
        /// Paired in meaning with Pattern but stored independently; no check links the two.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replacement")]
        public string Replacement
        {
            get
            {
                return this.ReplacementField;
            }
            set
            {
                this.ReplacementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
