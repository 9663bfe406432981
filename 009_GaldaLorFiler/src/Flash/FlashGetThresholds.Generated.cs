/*
 * Maps the flash-get-thresholds request, keyed by a profile name, and its result, an array of
 * FlashThresholdProfile items.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Flash
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("flash-get-thresholds")]
    public partial class FlashGetThresholds : NaApi<FlashGetThresholdsResult>
    {
        private string ProfileField;
        [global::System.Xml.Serialization.XmlElement("profile")]
        public string Profile
        {
            get
            {
                return this.ProfileField;
            }
            set
            {
                this.ProfileField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing flash-get-thresholds
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class FlashGetThresholdsResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// The wrapper and the item element share the same name, so the items sit nested one level
        /// deep. For example, a results element holding one flash-threshold-profile element, which
        /// itself holds two flash-threshold-profile children, yields an array of two. The property
        /// is null if the wrapper is absent.
        /// </summary>
        private FlashThresholdProfile[] FlashThresholdProfileField;
        [System.Xml.Serialization.XmlArrayItem("flash-threshold-profile")]
        [System.Xml.Serialization.XmlArray("flash-threshold-profile")]
        public FlashThresholdProfile[] FlashThresholdProfile
        {
            get
            {
                return this.FlashThresholdProfileField;
            }
            set
            {
                this.FlashThresholdProfileField = value;
            }
        }
    }
}

#pragma warning restore 1591
