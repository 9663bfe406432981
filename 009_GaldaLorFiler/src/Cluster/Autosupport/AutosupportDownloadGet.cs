/*
 * Fetches a single AutosupportDownloadInfo record with the "autosupport-download-get" request. The
 * record comes back as the single Attributes element of a "results" reply. The request names the
 * record by Id and NodeName and can pass a DesiredAttributes template. The reply holds one object
 * rather than a list and has no paging tag.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    [XmlRootAttribute("autosupport-download-get")]
    public partial class AutosupportDownloadGet : NaApi<AutosupportDownloadGetResult>
    {
        private AutosupportDownloadInfo DesiredAttributesField;
        /// <summary>
        /// Unlike the other nullable request fields shown, Id has no Specified companion flag. Its
        /// setter only stores the value.
        /// </summary>
        private global::System.Nullable<decimal> IdField;
        private string NodeNameField;

        #region Properties

        [XmlElementAttribute("desired-attributes")]
        public AutosupportDownloadInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [XmlElementAttribute("id")]
        public global::System.Nullable<decimal> Id {
            get { return IdField; }
            set { IdField = value; }
        }
        
        [XmlElementAttribute("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }

        #endregion
    }
    
    [XmlRootAttribute("results")]
    public partial class AutosupportDownloadGetResult : ApiResult
    {
        /// <summary>
        /// Stays null when the reply has no attributes element.
        /// </summary>
        private AutosupportDownloadInfo AttributesField;

        #region Properties

        [XmlElementAttribute("attributes")]
        public AutosupportDownloadInfo Attributes {
            get { return AttributesField; }
            set { AttributesField = value; }
        }

        #endregion
    }
}
