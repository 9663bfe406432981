namespace GaldaLor.Filer.Cluster.Disk {
using System;
using global::System.Xml;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;


/// <summary>
///API to copy Disk Qualification Packages (disk firmware and disk qualification files) from a system to nodes in a cluster.
///For example: *cluster local-node-name*disk qualification package update /mroot/etc/cmeds/FW/X280_871.Toasters.2R7_14-200000000.LNX.pkg, or to copy the latest  disk qualification package from a system to all the other nodes in a cluster, such as: *cluster local-node-name*disk qualification package update latest.  To be more precise, this API will copy appropriate disk qualification packages to run disk firmware updates on a set of disk IDs specified. (Note that this API will do the Disk FW updates on the node "node-name" specified as input.)
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("disk-update-disk-fw") ]
///ONTAPI version 1.0
public partial class DiskUpdateDiskFw : NaApi<DiskUpdateDiskFwResult>  {
	private string[] DiskListField;
	private string NodeNameField;





	/// <summary>
	///List of disk IDs where disk firmware should be updated.
	/// </summary>
	[XmlArray("disk-list")]
	[XmlArrayItem("disk-name")]
	public string[] DiskList {
    	get {
        	return this.DiskListField;
        }
        set {
        	// Written as a disk-list wrapper with one disk-name element per entry, in array order.
        	// A null array leaves the wrapper out, while an empty array still writes an empty
        	// disk-list.
        	this.DiskListField = value;
      	}
  	}	



	/// <summary>
	///Name of the node to run disk firmware update on.
	/// </summary>
	[XmlElement("node-name")]
	public string NodeName {
    	get {
        	return this.NodeNameField;
        }
        set {
        	// This is the node the update runs on. A null value leaves node-name out of the
        	// request, and no default is supplied here.
        	this.NodeNameField = value;
      	}
  	}	


}

///disk-update-disk-fw API supports response type as one of the following
[XmlRoot("results")]
public class DiskUpdateDiskFwResult : ApiResult{
}

}
