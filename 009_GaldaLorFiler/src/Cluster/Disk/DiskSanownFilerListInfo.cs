namespace GaldaLor.Filer.Cluster.Disk {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Obtains the list of disks that have a particular filer-ID as their
///Sanown-Filer value as stored in the disk label. Disks are grouped
///together based on their filer-ID and indicate whether the struc
///bit is set in that disk label.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("disk-sanown-filer-list-info") ]
///ONTAPI version 1.0
public partial class DiskSanownFilerListInfo : NaApi<DiskSanownFilerListInfoResult>  {
	private string NodeField;





	///Name of the node that owns the disks.
	///Filter to disks based on the ownership of the node.
	///Filter to disks owned by the specified node.
	///Default: "local".
	///
	[XmlElement("node")]
	public string Node {
    	get {
        	return this.NodeField;
        }
        set {
        	// A null value omits the node element, so the documented server default of local
        	// applies.
        	this.NodeField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-07010-diskinfo-subsystem-not-loaded
///The 'diskinfo' subsystem has not been loaded in storage code.
///The 'diskinfo' subsystem is not loaded in storage code. This subsystem is only available in storage code, and is explicitly excluded from emulator builds.
///Retry the command again after some time. If the problem persists contact customer support for further assistance.
///
///naerr-07016-diskinfo-invalid-desired-fields
///The requested desired attributes are unknown.
///One of the specified desired attributes is not supported.
///Check the input fields in the query and reissue the API.
///
///Elements that can be retrieved:
///The elements that can be retrieved are those shown under
///<desired-attributes> above.
[XmlRoot("results")]
public partial class DiskSanownFilerListInfoResult : ApiResult{
	private DiskSanownFilerDetailInfo[] DiskSanownFilerDetailsField;

	/// <summary>
	///Attributes representing particular filer-ID and its associated disk struc-bit details.
	/// </summary>
	[XmlArray("disk-sanown-filer-details")]
	[XmlArrayItem("disk-sanown-filer-detail-info")]
	public DiskSanownFilerDetailInfo[] DiskSanownFilerDetails {
    	get {
        	return this.DiskSanownFilerDetailsField;
        }
        set {
        	// XmlSerializer calls this setter only when the disk-sanown-filer-details wrapper is
        	// present. It builds one entry per disk-sanown-filer-detail-info child, grouped by
        	// filer-ID with its struc-bit details.
        	this.DiskSanownFilerDetailsField = value;
      	}
  	}	
}

}
