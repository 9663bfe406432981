/*
 * Serializable pair under the volume-is-snapcreated root: a volume name string and a nullable
 * is-snapcreated flag.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///Snapcreated flag information corresponding to a volume.
    /// </summary>
    [XmlRoot("volume-is-snapcreated")]
    public partial class VolumeIsSnapcreated : NaSerializable
    {
        /// <summary>
        /// Unlike most nullable members in these models, this one has no Specified flag, so nothing
        /// records whether it was set or read, and null is the only sign of absence.
        /// </summary>
        private Nullable<bool> IsSnapcreatedField;
        private string NameField;

        /// <summary>
        ///Attribute: is-snapcreated
        /// </summary>
        [XmlElement("is-snapcreated")]
        public Nullable<bool> IsSnapcreated
        {
            get { return this.IsSnapcreatedField; }
            set { this.IsSnapcreatedField = value; }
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


	}


}
