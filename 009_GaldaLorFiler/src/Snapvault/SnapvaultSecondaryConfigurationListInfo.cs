namespace GaldaLor.Filer.Snapvault {
    
    /// <summary>
    /// Returns a list of contents of
    /// the snapvault configuration file. This file contains
    /// different snapvault sessions in the form of
    /// a directory structure.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("snapvault-secondary-configuration-list-info")]
    public partial class SnapvaultSecondaryConfigurationListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Snapvault.SnapvaultSecondaryConfigurationListInfoResult> {
    }
}
