namespace GaldaLor.Filer.Cluster.ConfigBackup {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Gets settings for automated config backups.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("config-backup-settings-get") ]
///ONTAPI version 1.16
public partial class ConfigBackupSettingsGet : NaApi<ConfigBackupSettingsGetResult>  {
	private ConfigBackupSettingsType DesiredAttributesField;





	///Config backup settings to retrieve.
	///Default: 
	///null
	///
	[XmlElement("desired-attributes")]
	public ConfigBackupSettingsType DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	// A null value leaves desired-attributes out of the request, which matches the
        	// documented default of null.
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///ONTAP API ConfigBackupSettingsGet supports response type as one of the following
///
///
///
///Possible reason codes:
///
///naerr-08008-config-backup-no-config
///
///
///
///Config backup settings not found.
///
///
///
///It is possible no settings were configured or a problem occured while locating
/// <p>
///settings.
///
///
///Please reconfigure config-backup settings or retry the command.
///
///If problem persists, please contact technical support.
///
///
[XmlRoot("results")]
public partial class ConfigBackupSettingsGetResult : ApiResult{
	private ConfigBackupSettingsType AttributesField;




	/// <summary>
	///The config backup settings that were configured.
	/// </summary>
	[XmlElement("attributes")]
	public ConfigBackupSettingsType Attributes {
    	get {
        	return this.AttributesField;
        }
        set {
        	// XmlSerializer assigns this only when the results contain an attributes element. It
        	// holds a single settings object, not a list.
        	this.AttributesField = value;
      	}
  	}	
}

}
