/*
 * Maps the lun-config-check-wwpn-conflicts-info request, which sends no parameters, and its
 * result, a list of conflicting WWPN strings.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Lun
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("lun-config-check-wwpn-conflicts-info")]
    public partial class LunConfigCheckWwpnConflictsInfo : NaApi<LunConfigCheckWwpnConflictsInfoResult>
    {
	}
    
    ///<summary>
    ///  The result of executing lun-config-check-wwpn-conflicts-info
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class LunConfigCheckWwpnConflictsInfoResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is read from a conflicting-wwpns wrapper holding conflict-wwpn children. It is null
        /// when the wrapper is absent, and empty when the wrapper has no children.
        /// </summary>
        private string[] ConflictingWwpnsField;
        [System.Xml.Serialization.XmlArrayItem("conflict-wwpn")]
        [System.Xml.Serialization.XmlArray("conflicting-wwpns")]
        public string[] ConflictingWwpns
        {
            get
            {
                return this.ConflictingWwpnsField;
            }
            set
            {
                this.ConflictingWwpnsField = value;
            }
        }
    }
}

#pragma warning restore 1591
