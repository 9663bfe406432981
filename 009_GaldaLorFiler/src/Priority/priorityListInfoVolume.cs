/*
 * Asks for priority settings of the volume named in the volume element and maps the reply's
 * priority-volume wrapper into a PriorityVolumeInfo array. A null volume name leaves the element
 * out of the request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Priority {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("priority-list-info-volume", Namespace="", IsNullable=false)]
    public partial class PriorityListInfoVolume : NaApi<PriorityListInfoVolumeResult> {
        private string VolumeField;
        [System.Xml.Serialization.XmlElement("volume", typeof(string))]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class PriorityListInfoVolumeResult : ApiResult {
        /// <summary>
        /// Each entry comes from a priority-volume-info item. The array is null when the wrapper is
        /// missing and zero-length when it holds no items.
        /// </summary>
        private PriorityVolumeInfo[] PriorityVolumeField;
        [System.Xml.Serialization.XmlArrayAttribute("priority-volume", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("priority-volume-info", Namespace="")]
        public PriorityVolumeInfo[] PriorityVolume
        {
            get { return PriorityVolumeField; }
            set { PriorityVolumeField = value; }
        }
    }
}
