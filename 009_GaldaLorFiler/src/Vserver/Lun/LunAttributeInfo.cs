using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as an input object to LunModify.
	/// and, 
	/// Construct an instance of this class to use as an input object to LunCreateBySize.
	/// and, 
	/// Construct an instance of this class to use as an input object to LunCreateBySubsetSize.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("lun-attribute-info")]
	public partial class LunAttributeInfo : GaldaLor.NaSerializable {
        private string NameField;
        private string ValueField;
        /// <summary>
        /// Attribute name<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("name")]
        public string Name { 
            // This holds one name/value pair. The same type serves LunModify and both
            // create-by-size calls, so a change here affects all three.
            get { return NameField; }
            set { NameField = value; }
        }


        /// <summary>
        /// Attribute value. Maximum lenghth of value attribute is 256.<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("value")]
        public string Value { 
            // The 256-character limit is not checked on assignment.
            get { return ValueField; }
            set { ValueField = value; }
        }

	}
}
