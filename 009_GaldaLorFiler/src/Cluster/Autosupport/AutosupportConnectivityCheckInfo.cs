namespace GaldaLor.Filer.Cluster.Autosupport {
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///This is value object that is used with the autosupport-connectivity-check-get-iter ZAPI.
/// </summary>
[XmlRoot("autosupport-connectivity-check-info")]
public partial class AutosupportConnectivityCheckInfo : NaSerializable{
	private string NodeNameField;
	private bool? ForceField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
	private string AodStatusField;
	private string PostUrlStatusField;
	private string PutUrlStatusField;

	//Constructor
	public AutosupportConnectivityCheckInfo() {}





	/// <summary>
	///Node Name.
	/// </summary>
	[XmlElement("node-name")]
	public string NodeName {
    	get {
        	return this.NodeNameField;
        }
        set {
        	this.NodeNameField = value;
      	}
  	}	




	///Force a connectivity check
	///Default: false
	[XmlElement("force")]
	public bool? Force {
    	get {
        	return this.ForceField;
        }
        set {
        	this.ForceField = value;
        	// Nullable so that an unset force is omitted. The Specified flag is raised on every
        	// assignment, false included, so assigning false sends force as false explicitly.
        	this.ForceSpecified = true;
      	}
  	}	





	/// <summary>
	///Result of an earlier AutoSupport on Demand query.
	/// </summary>
	[XmlElement("aod-status")]
	public string AodStatus {
    	get {
        	return this.AodStatusField;
        }
        set {
        	// AodStatus, PostUrlStatus and PutUrlStatus carry results reported back by the checks.
        	// They are plain strings, not enums.
        	this.AodStatusField = value;
      	}
  	}	




	/// <summary>
	///Result of a HTTP POST.
	/// </summary>
	[XmlElement("post-url-status")]
	public string PostUrlStatus {
    	get {
        	return this.PostUrlStatusField;
        }
        set {
        	this.PostUrlStatusField = value;
      	}
  	}	




	/// <summary>
	///Result of a HTTP PUT
	/// </summary>
	[XmlElement("put-url-status")]
	public string PutUrlStatus {
    	get {
        	return this.PutUrlStatusField;
        }
        set {
        	this.PutUrlStatusField = value;
      	}
  	}	


}
}
