using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Lun
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("conflicting-map-info")]
    public partial class ConflictingMapInfo : NaSerializable
    {
        private string InitiatorNameField;
        private global::System.Nullable<long> LunIdField;
        #region Properties
        /// <summary>
        /// <para>An igroup that other igroups conflicted with.</para>
        /// </summary>
        [XmlElement("initiator-name")]
        public string InitiatorName 
        { 
            get { return this.InitiatorNameField; }
            set 
            { 
                // The igroup that the others conflicted with, despite the field name.
                this.InitiatorNameField = value;
            } 
        }

        /// <summary>
        /// <para>The igroup and LUN mapping identifier that conflicted with another.</para>
        /// </summary>
        [XmlElement("lun-id")]
        public global::System.Nullable<long> LunId 
        { 
            get { return this.LunIdField; }
            set 
            { 
                // The conflicting mapping identifier. Null means none was read.
                this.LunIdField = value;
            } 
        }
        #endregion
    }
}
