namespace GaldaLor.Filer.File {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FileSetSpaceReservationInfo.
    /// </summary>
    [XmlRoot("results")]
    public class FileSetSpaceReservationInfoResult : ApiResult {

    }
}
