using System.Xml.Serialization;
namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Returns status of the specified vFiler.
    /// </summary>
    [XmlRoot("vfiler-get-status")]
    public partial class VfilerGetStatus : NaApi<VfilerGetStatusResult>
    {
        private string VfilerField;
        /// <summary>
        /// Name of the vFiler whose status will be returned.
        /// </summary>
        [XmlElement("vfiler")]
        public string Vfiler
        {
            // Null omits vfiler from the request.
            get { return this.VfilerField;}
            set { this.VfilerField = value;}
        }
        
    }

    ///<summary>Results for the vfiler-get-status API</summary>
    [XmlRoot("results")]
    public partial class VfilerGetStatusResult : ApiResult
    {
        private string StatusField;
        /// <summary>
        /// vFiler unit status.
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            // Returned as raw text. No set of status values is enforced here, and an absent
            // element leaves null.
            get { return this.StatusField;}
            set { this.StatusField = value;}
        }
        
    }
}
