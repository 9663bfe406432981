using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.File.FileGetSpaceReservationInfo"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileGetSpaceReservationInfoResult : ApiResult
    {
        private bool? IsFillEnabledField;
        private bool? IsOverwriteEnabledField;
        /// <summary>
        /// This element indicates whether fill mode is enabled in case of a space reservation error.
        /// </summary>
        [XmlElement("is-fill-enabled")]
        public bool? IsFillEnabled
        {
            get { return IsFillEnabledField; }
            // Null when the element is absent, so handle null separately from false rather than
            // reading it as disabled.
            set { IsFillEnabledField = value; }
        }

        /// <summary>
        /// This element indicates whether overwrite mode is enabled in case of a space reservation error.
        /// </summary>
        [XmlElement("is-overwrite-enabled")]
        public bool? IsOverwriteEnabled
        {
            get { return IsOverwriteEnabledField; }
            // Same three states as IsFillEnabled: true, false, or null when the element is absent.
            set { IsOverwriteEnabledField = value; }
        }
    }
}
