/*
 * One es-electronics-info element describing an electronics module: element number, error and
 * reporting flags, serial, part and revision strings, a swap count, and a nested esh-list of
 * EshInfo entries. Three members, the error flag, the reporting-element flag and the swap count,
 * carry Specified markers, so each of these is sent only while its marker is true.
 */
using GaldaLor.Filer.Ses;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("es-electronics-info")]
    public partial class EsElectronicsInfo : NaSerializable
    {
        /// <summary>
        /// No Specified marker here, unlike the flags below; null means the element was absent.
        /// </summary>
        private int? EsElectronicsElementNoField;
        private bool? EsElectronicsIsErrorField;
        /// <summary>
        /// Marker read by XmlSerializer: true makes es-electronics-is-error be written, and reading
        /// that element sets it; XmlIgnore keeps the marker out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsElectronicsIsErrorSpecified;
        /// <summary>
        /// Unlike the other flags this is kept as raw text rather than a bool, so callers compare
        /// strings and a value that is not a boolean literal still deserializes.
        /// </summary>
        private string EsElectronicsIsNotInstalledField;
        private bool? EsElectronicsIsReportingElementField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsElectronicsIsReportingElementSpecified;
        private string EsElectronicsSerialNoField;
        private string EsPartNumberField;
        private string EsRevisionField;
        private int? EsSwapCountField;
        /// <summary>
        /// Marker for es-swap-count, so a count of 0 can still be sent deliberately, or withheld
        /// when the marker is false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EsSwapCountSpecified;
        /// <summary>
        /// Stays null when esh-list is absent; each esh-info child becomes one EshInfo entry in
        /// reply order.
        /// </summary>
        private EshInfo[] EshListField;
        [XmlElement("es-electronics-element-no")]
        public int? EsElectronicsElementNo
        {
            get
            {
                return EsElectronicsElementNoField;
            }
            set
            {
                EsElectronicsElementNoField = value;
            }
        }

        [XmlElement("es-electronics-is-error")]
        public bool? EsElectronicsIsError
        {
            get
            {
                return EsElectronicsIsErrorField;
            }
            set
            {
                EsElectronicsIsErrorField = value;
                // Setting the value in code marks it for sending, including when the value is
                // null.
                EsElectronicsIsErrorSpecified = true;
            }
        }

        [XmlElement("es-electronics-is-not-installed")]
        public string EsElectronicsIsNotInstalled
        {
            get
            {
                return EsElectronicsIsNotInstalledField;
            }
            set
            {
                EsElectronicsIsNotInstalledField = value;
            }
        }

        [XmlElement("es-electronics-is-reporting-element")]
        public bool? EsElectronicsIsReportingElement
        {
            get
            {
                return EsElectronicsIsReportingElementField;
            }
            set
            {
                EsElectronicsIsReportingElementField = value;
                EsElectronicsIsReportingElementSpecified = true;
            }
        }

        [XmlElement("es-electronics-serial-no")]
        public string EsElectronicsSerialNo
        {
            get
            {
                return EsElectronicsSerialNoField;
            }
            set
            {
                EsElectronicsSerialNoField = value;
            }
        }

        [XmlElement("es-part-number")]
        public string EsPartNumber
        {
            get
            {
                return EsPartNumberField;
            }
            set
            {
                EsPartNumberField = value;
            }
        }

        [XmlElement("es-revision")]
        public string EsRevision
        {
            get
            {
                return EsRevisionField;
            }
            set
            {
                EsRevisionField = value;
            }
        }

        [XmlElement("es-swap-count")]
        public int? EsSwapCount
        {
            get
            {
                return EsSwapCountField;
            }
            set
            {
                EsSwapCountField = value;
                EsSwapCountSpecified = true;
            }
        }

        [XmlArray("esh-list")]
        [XmlArrayItem("esh-info")]
        public EshInfo[] EshList
        {
            get
            {
                return EshListField;
            }
            set
            {
                EshListField = value;
            }
        }
    }
}
