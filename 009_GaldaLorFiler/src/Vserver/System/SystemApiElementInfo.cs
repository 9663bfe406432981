/*
 * Serializable description of one input element of an API call, under the system-api-element-info
 * root and derived from NaSerializable. It holds a name and a type string, an encrypted string and
 * four nullable booleans. Each boolean pairs with a Specified flag that XmlSerializer checks
 * before writing it and sets when reading it, so booleans that were never set stay out of the XML.
 * The strings appear whenever they are non-null.
 */
namespace GaldaLor.Filer.Vserver.System
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///A ONTAPI complex type holding a single element, which is part of the input a ONTAPI call accepts.
    /// </summary>
    [XmlRoot("system-api-element-info")]
    public partial class SystemApiElementInfo : NaSerializable
    {
        /// <summary>
        /// Kept as a string rather than a bool, so whatever text arrives is stored unparsed.
        /// </summary>
        private string EncryptedField;
        private Nullable<bool> IsNonemptyField;
        /// <summary>
        /// Each of the four boolean flags works alone; setting one does not raise the others.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNonemptySpecified;
        private Nullable<bool> IsOptionalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOptionalSpecified;
        private Nullable<bool> IsOutputField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOutputSpecified;
        private Nullable<bool> IsValidatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidatedSpecified;
        /// <summary>
        /// Null omits the name element, and no uniqueness or format check is made.
        /// </summary>
        private string NameField;
        /// <summary>
        /// The type is stored as text, not resolved to a .NET type.
        /// </summary>
        private string TypeField;

        /// <summary>
        ///Attribute: encrypted
        /// </summary>
        [XmlElement("encrypted")]
        public string Encrypted
        {
            get { return this.EncryptedField; }
            set { this.EncryptedField = value; }
        }


        /// <summary>
        ///Attribute: is-nonempty
        /// </summary>
        [XmlElement("is-nonempty")]
        public Nullable<bool> IsNonempty
        {
            get { return this.IsNonemptyField; }
            set
            {
                this.IsNonemptyField = value;
                // Every assignment raises the flag, so a null written here is still marked as
                // specified.
                this.IsNonemptySpecified = true;
            }
        }


        /// <summary>
        ///Attribute: is-optional
        /// </summary>
        [XmlElement("is-optional")]
        public Nullable<bool> IsOptional
        {
            get { return this.IsOptionalField; }
            set
            {
                this.IsOptionalField = value;
                this.IsOptionalSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: is-output
        /// </summary>
        [XmlElement("is-output")]
        public Nullable<bool> IsOutput
        {
            get { return this.IsOutputField; }
            set
            {
                this.IsOutputField = value;
                this.IsOutputSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: is-validated
        /// </summary>
        [XmlElement("is-validated")]
        public Nullable<bool> IsValidated
        {
            get { return this.IsValidatedField; }
            set
            {
                this.IsValidatedField = value;
                this.IsValidatedSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }


        /// <summary>
        ///Attribute: type
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }


	}


}
