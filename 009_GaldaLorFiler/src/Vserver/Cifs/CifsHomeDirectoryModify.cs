/*
 * Request that changes CIFS home-directory access settings, written as cifs-home-directory-modify.
 * Both members are nullable bools whose setters raise a Specified flag, so only the settings that
 * were assigned are written. An unassigned setting is left out of the request rather than sent as
 * false.
 */
namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

/// <summary>
/// Quickly set variables used by CIFS Home Directories.
///
/// </summary>
[XmlRoot("cifs-home-directory-modify")]
public class CifsHomeDirectoryModify : GaldaLor.NaApi<CifsHomeDirectoryModifyResult> {
    
    [XmlElement("is-home-dirs-access-for-admin-enabled")]
    public bool? IsHomeDirsAccessForAdminEnabled {
        get {
            return this.IsHomeDirsAccessForAdminEnabledField;
        }
        set {
            this.IsHomeDirsAccessForAdminEnabledField = value;
            this.IsHomeDirsAccessForAdminEnabledSpecified = true;
        }
    }
    private bool? IsHomeDirsAccessForAdminEnabledField;
    [XmlIgnore]
    public bool IsHomeDirsAccessForAdminEnabledSpecified;
    
    /// <summary>
    /// Admin and public access are independent; setting one leaves the other's flag false.
    /// </summary>
    [XmlElement("is-home-dirs-access-for-public-enabled")]
    public bool? IsHomeDirsAccessForPublicEnabled {
        get {
            return this.IsHomeDirsAccessForPublicEnabledField;
        }
        set {
            this.IsHomeDirsAccessForPublicEnabledField = value;
            this.IsHomeDirsAccessForPublicEnabledSpecified = true;
        }
    }
    private bool? IsHomeDirsAccessForPublicEnabledField;
    [XmlIgnore]
    public bool IsHomeDirsAccessForPublicEnabledSpecified;
}
}
