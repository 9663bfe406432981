/*
 * Carries a single volume name, read from or written to the name child of a contained-volume-info
 * XML element, with no Specified flag or other state.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("contained-volume-info")]
    public partial class ContainedVolumeInfo : NaSerializable
    {
        private string NameField;
        [System.Xml.Serialization.XmlElement("name")]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
	}
}

#pragma warning restore 1591
