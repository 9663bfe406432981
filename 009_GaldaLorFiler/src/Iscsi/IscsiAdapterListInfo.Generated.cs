/*
 * Maps the iscsi-adapter-list-info request, whose one string may name an adapter, and its result,
 * an array of IscsiConfigAdapterInfo.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("iscsi-adapter-list-info")]
    public partial class IscsiAdapterListInfo : NaApi<IscsiAdapterListInfoResult>
    {
        private string IscsiAdapterField;
        [System.Xml.Serialization.XmlElement("iscsi-adapter")]
        public string IscsiAdapter
        {
            get
            {
                return this.IscsiAdapterField;
            }
            set
            {
                this.IscsiAdapterField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing iscsi-adapter-list-info
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class IscsiAdapterListInfoResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is bound to an iscsi-config-adapters wrapper with one iscsi-config-adapter-info
        /// child per entry. The order in which the XmlArray and XmlArrayItem attributes are listed
        /// does not matter to XmlSerializer. The property is null when the wrapper is missing from
        /// the response.
        /// </summary>
        private IscsiConfigAdapterInfo[] IscsiConfigAdaptersField;
        [System.Xml.Serialization.XmlArray("iscsi-config-adapters")]
        [System.Xml.Serialization.XmlArrayItem("iscsi-config-adapter-info")]
        public IscsiConfigAdapterInfo[] IscsiConfigAdapters
        {
            get
            {
                return this.IscsiConfigAdaptersField;
            }
            set
            {
                this.IscsiConfigAdaptersField = value;
            }
        }
    }
}

#pragma warning restore 1591
