using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Gets the status of a vfiler that is
    /// undergoing DR or migration.
    /// </summary>
    [XmlRoot("vfiler-migrate-status")]
    public class VfilerMigrateStatus : NaApi<VfilerMigrateStatusResult>
    {
        /// <summary>
        /// The location of the remote VFiler.
        /// </summary>
        [XmlElement("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation { get; set; }
    }

    /// <summary>
    /// Every reply shares the root "results". If the "migrate-status" wrapper is missing,
    /// MigrateStatus is null, so check for null before reading it.
    /// </summary>
    [XmlRoot("results")]
    public class VfilerMigrateStatusResult : ApiResult
    {
        /// <summary>
        /// The status of the storage mirror associated with the VFiler
        /// </summary>
        [XmlArray("migrate-status")]
        [XmlArrayItem("storage-mr-status")]
        public StorageMrStatus[] MigrateStatus { get; set; }
    }
}
