/*
 * Modify request rooted at group-mapping-modify with four optional elements (direction, pattern,
 * position and replacement), paired with GroupMappingModifyResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.GroupMapping
{
    [XmlRoot("group-mapping-modify")] 
    public partial class GroupMappingModify : NaApi<GroupMappingModifyResult>
    { 
        private string DirectionField;
        private string PatternField;
        /// <summary>
        /// Position is int? but, unlike MaxRecords in the get-iter requests, has no Specified flag,
        /// so no setter side effect decides whether position is written.
        /// </summary>
        private int? PositionField;
        private string ReplacementField;
        #region Direction
        /// <summary>
        /// Direction, Pattern and Replacement are plain strings sent as given; any left null is
        /// omitted from the request.
        /// </summary>
        [XmlElementAttribute("direction")] 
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
        #endregion

        #region Pattern
        [XmlElementAttribute("pattern")] 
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
        #endregion

        #region Position
        [XmlElementAttribute("position")] 
        public int? Position 
        {
            get
            {
                return this.PositionField;
            }
            set
            {
                // The setter only stores the value and checks no range.
                this.PositionField = value;
            }
        }
        #endregion

        #region Replacement
        [XmlElementAttribute("replacement")] 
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
        #endregion
    }
}
