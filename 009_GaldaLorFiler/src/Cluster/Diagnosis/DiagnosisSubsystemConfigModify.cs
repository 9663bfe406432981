namespace GaldaLor.Filer.Cluster.Diagnosis {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///This API modifies the configuration of a diagnosis subsystem.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("diagnosis-subsystem-config-modify") ]
///ONTAPI version 1.0
public partial class DiagnosisSubsystemConfigModify : NaApi<DiagnosisSubsystemConfigModifyResult>  {
	private long? RefreshIntervalField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshIntervalSpecified;
	private string SubsystemField;





	/// <summary>
	///Refresh interval in seconds for a subsystem.
	/// </summary>
	[XmlElement("refresh-interval")]
	public long? RefreshInterval {
    	get {
        	return this.RefreshIntervalField;
        }
        set {
        	this.RefreshIntervalField = value;
        	// The flag marks refresh-interval for output. Leave the property untouched to send the
        	// modify without changing the interval. The value is in seconds, for example 300 for
        	// five minutes.
        	this.RefreshIntervalSpecified = true;
      	}
  	}	



	///Subsystem for which the alert should be configured.
	///Needed field.
	///Subsystem name.
	[XmlElement("subsystem")]
	public string Subsystem {
    	get {
        	return this.SubsystemField;
        }
        set {
        	// The API needs this field, but this class does not check it. A null value leaves the
        	// subsystem element out of the request.
        	this.SubsystemField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-09281-diagnosis-subsystem-config-modify-failure
///The modify operation on the 'diagnosis' configuration failed.
///The modify operation on the 'diagnosis' configuration failed due to an internal error in the subsystem.
///Retry the command again after some time. If the problem persists contact customer support for further assistance.
///
///naerr-09283-diagnosis-invalid-subsystem-name
///Specified subsystem does not exist.
///The subsystem name given as input does not exist.
///Enter a valid subsystem name and reissue the API.
///
///naerr-09501-invalid-alert-config
///The 'diagnosis' alert configurations are invalid.
///The 'diagnosis' alert configurations are invalid, either duplicate parameter are passed.
///Verify that the input is proper, then retry the command.
[XmlRoot("results")]
public class DiagnosisSubsystemConfigModifyResult : ApiResult{
}

}
