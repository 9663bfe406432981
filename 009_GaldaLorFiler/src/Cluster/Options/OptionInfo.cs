/*
 * Describes one option with eight strings: name, value, default value, data type, description,
 * privilege level, cluster constraint and Vserver. Every value, including the data type and the
 * value itself, is kept as raw text with no parsing or checking. Null members are simply omitted
 * when written, and any conversion of Value according to DataType has to happen outside this
 * class.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Options
{
    [XmlRoot("option-info")]
    public partial class OptionInfo : NaSerializable
    {
        private string ClusterConstraintField;
        private string DataTypeField;
        private string DefaultValueField;
        private string DescriptionField;
        private string NameField;
        private string PrivLevelField;
        private string ValueField;
        private string VserverField;

        [ XmlElement("cluster-constraint") ]
        public string ClusterConstraint 
        {
            get { return ClusterConstraintField; }
            set { ClusterConstraintField = value; }
        }

        [ XmlElement("data-type") ]
        public string DataType 
        {
            get { return DataTypeField; }
            set { DataTypeField = value; }
        }

        [ XmlElement("default-value") ]
        public string DefaultValue 
        {
            get { return DefaultValueField; }
            set { DefaultValueField = value; }
        }

        [ XmlElement("description") ]
        public string Description 
        {
            get { return DescriptionField; }
            set { DescriptionField = value; }
        }

        [ XmlElement("name") ]
        public string Name 
        {
            get { return NameField; }
            set { NameField = value; }
        }

        [ XmlElement("priv-level") ]
        public string PrivLevel 
        {
            get { return PrivLevelField; }
            set { PrivLevelField = value; }
        }

        [ XmlElement("value") ]
        public string Value 
        {
            get { return ValueField; }
            set { ValueField = value; }
        }

        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }

    }
}
