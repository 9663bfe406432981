/*
 * Reply listing the volumes an FPolicy policy includes and excludes, each list read from its own
 * wrapper element of <fpolicy-volumes-list-info> items. Both lists use the same item type, so only
 * the wrapper name tells them apart.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Fpolicy {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FpolicyVolumeListInfoResult : ApiResult {
        
        
        private FpolicyVolumesListInfo[] ExcludeVolumesField;
        
        /// <remarks/>
        [XmlArray("exclude-volumes")]
        [XmlArrayItem("fpolicy-volumes-list-info")]
        public FpolicyVolumesListInfo[] ExcludeVolumes {
            get {
                return this.ExcludeVolumesField;
            }
            set {
                this.ExcludeVolumesField = value;
            }
        }
        
        /// <summary>
        /// Null here only means the reply carried no &lt;include-volumes&gt; wrapper.
        /// </summary>
        private FpolicyVolumesListInfo[] IncludeVolumesField;
        
        /// <remarks/>
        [XmlArray("include-volumes")]
        [XmlArrayItem("fpolicy-volumes-list-info")]
        public FpolicyVolumesListInfo[] IncludeVolumes {
            get {
                return this.IncludeVolumesField;
            }
            set {
                this.IncludeVolumesField = value;
            }
        }
    }
}
