using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    [XmlRootAttribute("volume-offline")]
    public partial class VolumeOffline : NaApi<VolumeOfflineResult>
    {
        private global::System.Nullable<long> CifsDelayField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CifsDelaySpecified;
        private string NameField;

        #region Properties

        /// <summary>
        /// Restrict the Windows CIFS share offline to the specified number
        /// of minutes. If at the end of the time limit any Windows client
        /// still has the volume's share open, the share is closed forcibly.
        /// The volume may not go offline with the offline command if CIFS
        /// open files still exist on this volume. However, the volume may
        /// possibly go offline at a later time if cifs-delay is non-zero.
        /// Valid range: 0..60
        /// </summary>
        [XmlElementAttribute("cifs-delay")]
        public global::System.Nullable<long> CifsDelay {
            // The 0..60 range is not checked by this setter. Any long is sent as given.
            get { return CifsDelayField; }
            // Assigning, even null, marks cifs-delay to be written.
            set { CifsDelayField = value; CifsDelaySpecified = true; }
        }
        
        /// <summary>
        /// Name of the volume that is the target of this operation or
        /// query. This parameter is mandatory and cannot be set to an
        /// empty string.
        /// </summary>
        [XmlElementAttribute("name")]
        public string Name {
            // Mandatory per the summary but not checked. Null leaves name out of the request.
            get { return NameField; }
            set { NameField = value; }
        }

        #endregion
    }
    
    /// <summary>
    /// The reply defines no fields beyond those of ApiResult.
    /// </summary>
    [XmlRootAttribute("results")]
    public class VolumeOfflineResult : ApiResult
    {
    }
}
