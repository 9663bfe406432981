using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    [XmlRootAttribute("volume-set-language")]
    public partial class VolumeSetLanguage : NaApi<VolumeSetLanguageResult>
    {
        private string LanguageCodeField;
        private string VolumeField;

        #region Properties

        /// <summary>
        /// ISO 639-1 Language Code
        /// </summary>
        [XmlElementAttribute("language-code")]
        public string LanguageCode {
            // The code is sent as given, with no format check here.
            get { return LanguageCodeField; }
            set { LanguageCodeField = value; }
        }
        
        /// <summary>
        /// Name of the volume that is the target of this operation or
        /// query. This parameter is mandatory and cannot be set to an
        /// empty string.
        /// </summary>
        [XmlElementAttribute("volume")]
        public string Volume {
            // Mandatory per the summary but not enforced here. Null omits the element entirely.
            get { return VolumeField; }
            set { VolumeField = value; }
        }

        #endregion
    }
    
    /// <summary>
    /// The reply defines no fields beyond those of ApiResult.
    /// </summary>
    [XmlRootAttribute("results")]
    public class VolumeSetLanguageResult : ApiResult
    {
    }
}
