/*
 * Holds three optional SnapMirror destination counts for an aggregate and maps them to and from an
 * "aggr-snapmirror-attributes" element. Each count pairs a nullable backing field with a public
 * Specified flag that the serializer ignores. The property setter raises that flag, and
 * XmlSerializer writes an element only while its flag is true.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    using System = global::System;
    [XmlRootAttribute("aggr-snapmirror-attributes")]
    public partial class AggrSnapmirrorAttributes : NaSerializable
    {
        private global::System.Nullable<int> DpSnapmirrorDestinationsField;
        /// <summary>
        /// XmlSerializer finds this flag by its name and uses it to decide whether
        /// DpSnapmirrorDestinations is written. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DpSnapmirrorDestinationsSpecified;
        private global::System.Nullable<int> LsSnapmirrorDestinationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LsSnapmirrorDestinationsSpecified;
        private global::System.Nullable<int> MvSnapmirrorDestinationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MvSnapmirrorDestinationsSpecified;

        #region Properties

        [XmlElementAttribute("dp-snapmirror-destinations")]
        public System.Nullable<int> DpSnapmirrorDestinations {
            get { return DpSnapmirrorDestinationsField; }
            // Any assignment sets the flag, null included. To drop a value from the output, the
            // flag must also be reset to false.
            set { DpSnapmirrorDestinationsField = value; DpSnapmirrorDestinationsSpecified = true; }
        }
        
        [XmlElementAttribute("ls-snapmirror-destinations")]
        public System.Nullable<int> LsSnapmirrorDestinations {
            get { return LsSnapmirrorDestinationsField; }
            set { LsSnapmirrorDestinationsField = value; LsSnapmirrorDestinationsSpecified = true; }
        }
        
        [XmlElementAttribute("mv-snapmirror-destinations")]
        public System.Nullable<int> MvSnapmirrorDestinations {
            get { return MvSnapmirrorDestinationsField; }
            set { MvSnapmirrorDestinationsField = value; MvSnapmirrorDestinationsSpecified = true; }
        }

        #endregion
    }
}
