namespace GaldaLor.Filer.Cluster.Ems {
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///EMS Destination to be deleted
/// </summary>
[XmlRoot("ems-destination-destroy-iter-info")]
public partial class EmsDestinationDestroyIterInfo : NaSerializable{
	private EmsDestinationInfo EmsDestinationKeyField;
	private long? ErrorCodeField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
	private string ErrorMessageField;

	//Constructor
	public EmsDestinationDestroyIterInfo() {}






	/// <summary>
	///EMS Destination to be deleted
	/// </summary>
	[XmlElement("ems-destination-key")]
	public EmsDestinationInfo EmsDestinationKey {
    	// A reference-type element with no Specified flag; XmlSerializer leaves it out of the XML
    	// while it is null.
    	get {
        	return this.EmsDestinationKeyField;
        }
        set {
        	this.EmsDestinationKeyField = value;
      	}
  	}	



	/// <summary>
	///This element represents an error code for the EMS destination that fails the delete operation.
	/// </summary>
	[XmlElement("error-code")]
	public long? ErrorCode {
    	get {
        	return this.ErrorCodeField;
        }
        set {
        	this.ErrorCodeField = value;
        	// Every assignment raises the Specified flag, null included, so error-code is marked
        	// for output as soon as the setter runs.
        	this.ErrorCodeSpecified = true;
      	}
  	}	



	/// <summary>
	///This element represents an error message for the EMS destination that fails the delete operation.
	/// </summary>
	[XmlElement("error-message")]
	public string ErrorMessage {
    	get {
        	return this.ErrorMessageField;
        }
        set {
        	this.ErrorMessageField = value;
      	}
  	}	


}
}
