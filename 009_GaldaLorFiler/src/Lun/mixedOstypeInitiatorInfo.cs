/*
 * Maps a mixed-ostype-initiator-info element that holds one initiator name and two initiator
 * groups, each with a name and an OS type in fields suffixed 1 and 2. Those suffixes are the only
 * link between each group name and its OS type, so keep them matched when building or reading one.
 * All five values are plain strings copied without checks.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("mixed-ostype-initiator-info", Namespace="", IsNullable=false)]
    public partial class MixedOstypeInitiatorInfo : NaSerializable {
        /// <summary>
        /// Any of the five elements may be absent from the XML, which leaves that string null;
        /// nothing here requires both groups to be filled.
        /// </summary>
        private string InitiatorGroupName1Field;
        private string InitiatorGroupName2Field;
        private string InitiatorGroupOsType1Field;
        private string InitiatorGroupOsType2Field;
        private string InitiatorNameField;
        [System.Xml.Serialization.XmlElement("initiator-group-name-1", typeof(string))]
        public string InitiatorGroupName1
        {
            get { return InitiatorGroupName1Field; }
            set { InitiatorGroupName1Field = value; }
        }
    
        [System.Xml.Serialization.XmlElement("initiator-group-name-2", typeof(string))]
        public string InitiatorGroupName2
        {
            get { return InitiatorGroupName2Field; }
            set { InitiatorGroupName2Field = value; }
        }
    
        [System.Xml.Serialization.XmlElement("initiator-group-os-type-1", typeof(string))]
        public string InitiatorGroupOsType1
        {
            get { return InitiatorGroupOsType1Field; }
            set { InitiatorGroupOsType1Field = value; }
        }
    
        [System.Xml.Serialization.XmlElement("initiator-group-os-type-2", typeof(string))]
        public string InitiatorGroupOsType2
        {
            get { return InitiatorGroupOsType2Field; }
            set { InitiatorGroupOsType2Field = value; }
        }
    
        [System.Xml.Serialization.XmlElement("initiator-name", typeof(string))]
        public string InitiatorName
        {
            get { return InitiatorNameField; }
            set { InitiatorNameField = value; }
        }
    }
}
