using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
    /// <summary>
    /// Verifying Online Checksum information
    /// </summary>
    [Serializable()]
    [XmlRoot("volume-verify-list-info")]
    public class VolumeVerifyListInfo: NaApi<VolumeVerifyListInfoResult> {
        /// <summary>
        /// 
        /// Name of the volume
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Volume.VolumeVerifyListInfo"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class VolumeVerifyListInfoResult: ApiResult {
        
        /// <summary>
        /// 
        /// 
        /// Verification details of the volume
        /// </summary>
        [XmlArray("verify-details")]
        [XmlArrayItem("verify-detail-info")]
        public GaldaLor.Filer.Aggr.VerifyDetailInfo[] VerifyDetails { get; set; }
        
    }
}
