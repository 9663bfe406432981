/*
 * Reads the reply's disk paths into an array of DiskPathInfo.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public partial class StorageInitiatorDiskPathListInfoResult : GaldaLor.ApiResult {
      private DiskPathInfo[] DiskPathInfoField;
      /// <summary>
      /// Wrapper and items share the name disk-path-info, so each entry is read from a
      /// disk-path-info element nested inside an outer disk-path-info element.
      /// </summary>
      [XmlArray("disk-path-info"), XmlArrayItem("disk-path-info")]
      public DiskPathInfo[] DiskPathInfo {
          get { return DiskPathInfoField; }
          set { DiskPathInfoField = value; }
      }
    }
}
