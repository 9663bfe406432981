/*
 * Request setting one named attribute of an initiator group to a string value, with an optional
 * force flag. The attribute, value and group name are all sent as text.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Igroup
{
    [XmlRoot("igroup-set-attribute")]
    public partial class IgroupSetAttribute : NaApi<IgroupSetAttributeResult>
    {
        private string AttributeField;
        private Nullable<bool> ForceField;
        /// <summary>
        /// Assigning Force sets this flag. If Force is never assigned, the flag stays false and no
        /// force element is sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InitiatorGroupNameField;
        private string ValueField;
        [XmlElement("attribute")]
        public string Attribute
        {
            get { return this.AttributeField; }
            set { this.AttributeField = value; }
        }

        [XmlElement("force")]
        public Nullable<bool> Force
        {
            get { return this.ForceField; }
            set { this.ForceField = value; ForceSpecified = true;}
        }

        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get { return this.InitiatorGroupNameField; }
            set { this.InitiatorGroupNameField = value; }
        }

        [XmlElement("value")]
        public string Value
        {
            get { return this.ValueField; }
            set { this.ValueField = value; }
        }
    }
}
