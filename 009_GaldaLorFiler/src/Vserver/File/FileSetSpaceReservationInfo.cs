/*
 * Request for the file-set-space-reservation-info call, naming a file by Path and optionally
 * setting fill and overwrite flags. Its paired result type declares no members, so the reply
 * carries nothing beyond what ApiResult holds.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.File {
    [XmlRoot("file-set-space-reservation-info")]
    public class FileSetSpaceReservationInfo: NaApi<FileSetSpaceReservationInfoResult> {
        /// <summary>
        /// IsFillEnabled and IsOverwriteEnabled are sent only once assigned, because each setter
        /// raises its Specified flag; Path has no such flag.
        /// </summary>
        private Nullable<bool> _isFillEnabled;
        [XmlElement("is-fill-enabled")]
        public Nullable<bool> IsFillEnabled { get { return _isFillEnabled; } set { _isFillEnabled = value; IsFillEnabledSpecified = true; } } public bool IsFillEnabledSpecified = false;

        private Nullable<bool> _isOverwriteEnabled;
        [XmlElement("is-overwrite-enabled")]
        public Nullable<bool> IsOverwriteEnabled { get { return _isOverwriteEnabled; } set { _isOverwriteEnabled = value; IsOverwriteEnabledSpecified = true; } } public bool IsOverwriteEnabledSpecified = false;

        [XmlElement("path")]
        public string Path { get; set; }
    }

    [XmlRoot("results")]
    public class FileSetSpaceReservationInfoResult: ApiResult {
    }
}
