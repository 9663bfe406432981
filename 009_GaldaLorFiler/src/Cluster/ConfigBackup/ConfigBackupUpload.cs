namespace GaldaLor.Filer.Cluster.ConfigBackup {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Uploads configuration backup file to the destination URL.
///Authorization schemes supported in this release are http, ftp
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("config-backup-upload") ]
///ONTAPI version 1.16
public partial class ConfigBackupUpload : NaApi<ConfigBackupUploadResult>  {
	private string BackupNameField;
	private string DestinationUrlField;
	private string NodeField;





	///Name of the configuration backup file to be uploaded. 
	///The file needs to be present at /mroot/etc/cluster_config/configurationCopy 
	///on the node.
	///Default: "Default"
	///
	[XmlElement("backup-name")]
	public string BackupName {
    	get {
        	return this.BackupNameField;
        }
        set {
        	// A null value omits backup-name, so the server looks for the file named Default in
        	// the configurationCopy directory on the node.
        	this.BackupNameField = value;
      	}
  	}	





	/// <summary>
	///Destination URL to where the configuration backup file is uploaded to.
	/// </summary>
	[XmlElement("destination-url")]
	public string DestinationUrl {
    	get {
        	return this.DestinationUrlField;
        }
        set {
        	// The class summary lists http and ftp. The server reports a malformed URL as
        	// naerr-08012.
        	this.DestinationUrlField = value;
      	}
  	}	



	/// <summary>
	///Name of the node on where the configuration backup file resides.
	/// </summary>
	[XmlElement("node")]
	public string Node {
    	get {
        	return this.NodeField;
        }
        set {
        	// This selects the node whose copy of the backup file is uploaded; the file must
        	// already exist there, or naerr-08014 is returned.
        	this.NodeField = value;
      	}
  	}	


}

///ONTAP API ConfigBackupUpload supports response type as one of the following
///Possible reason codes:
///naerr-08012-config-backup-invalid-url
///Invalid URL
///Must specify a valid URL.
///
///naerr-08014-config-backup-no-file
///The specified backup file could not be found
///Verify that the backup file specified exists.
///
[XmlRoot("results")]
public class ConfigBackupUploadResult : ApiResult{
}

}
