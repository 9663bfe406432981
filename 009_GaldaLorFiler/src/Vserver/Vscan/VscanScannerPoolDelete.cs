/*
 * Models the vscan-scanner-pool-delete request, which names one scanner pool, and binds it to
 * VscanScannerPoolDeleteResult, a results root with no members.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRoot("vscan-scanner-pool-delete")]
    public partial class VscanScannerPoolDelete : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Vscan.VscanScannerPoolDeleteResult>
    {
        /// <summary>
        /// A null pool name leaves the scanner-pool element out of the request.
        /// </summary>
        private string ScannerPoolField;
        /// <summary>
        /// <para>Name of the scanner pool.</para>
        /// </summary>
        
        [XmlElement("scanner-pool")]
        public string ScannerPool
        {
            get { return this.ScannerPoolField; }
            set { this.ScannerPoolField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class VscanScannerPoolDeleteResult : GaldaLor.ApiResult
    {
    }
}
