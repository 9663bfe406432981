using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
    [XmlRoot("system-api-element-info")]
    public partial class SystemApiElementInfo : NaSerializable
    {
        private string EncryptedField;
        private bool? IsNonemptyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNonemptySpecified;
        private bool? IsOptionalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOptionalSpecified;
        private bool? IsOutputField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOutputSpecified;
        private bool? IsValidatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidatedSpecified;
        private string NameField;
        private string TypeField;

        /// <summary>
        /// <para>Encryption type on element</para>
        /// </summary>

        [XmlElement("encrypted")]
        public string Encrypted {
            // Encryption type as a string, not a yes/no flag.
            get { return EncryptedField; }
            set { EncryptedField = value; }
        }
        
        /// <summary>
        /// <para>Flag to represent if the element cannot be an empty string.
        /// True indicates value cannot be empty. False has no meaning.</para>
        /// </summary>

        [XmlElement("is-nonempty")]
        public bool? IsNonempty {
            get { return IsNonemptyField; }
            // Only true carries meaning; false and null both leave open whether the value may be
            // empty.
            set { IsNonemptyField = value; IsNonemptySpecified = true; }
        }
        
        /// <summary>
        /// <para>Flag to represent if the element is optional. True indicates
        /// Optional value. False has no meaning.</para>
        /// </summary>

        [XmlElement("is-optional")]
        public bool? IsOptional {
            get { return IsOptionalField; }
            // True marks an optional element; false does not mean the element is required.
            set { IsOptionalField = value; IsOptionalSpecified = true; }
        }
        
        /// <summary>
        /// <para>Flag to represent if the element is part of output
        /// structure. True indicates it is an output element. False has no
        /// meaning.</para>
        /// </summary>

        [XmlElement("is-output")]
        public bool? IsOutput {
            get { return IsOutputField; }
            // True marks an output element; false does not make it an input.
            set { IsOutputField = value; IsOutputSpecified = true; }
        }
        
        /// <summary>
        /// <para>Flag to represent if the element need input validation.True
        /// means it needs validation. False has no meaning.</para>
        /// </summary>

        [XmlElement("is-validated")]
        public bool? IsValidated {
            get { return IsValidatedField; }
            // True means input validation applies; false does not mean it is skipped.
            set { IsValidatedField = value; IsValidatedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Element name</para>
        /// </summary>

        [XmlElement("name")]
        public string Name {
            get { return NameField; }
            set { NameField = value; }
        }
        
        /// <summary>
        /// <para>Element type</para>
        /// </summary>

        [XmlElement("type")]
        public string Type {
            get { return TypeField; }
            set { TypeField = value; }
        }
        
    }
}
