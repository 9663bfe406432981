namespace GaldaLor.Filer.Cluster.Clone {
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///    The "container reservation token info" produced by "volume clone
///    reservation token create" and consumed by "volume clone create".
/// </summary>
[XmlRoot("clone-token-info")]
public partial class CloneTokenInfo : NaSerializable{
	private decimal ReserveSizeField;
	private string NodeField;
	private string TokenUuidField;
	private long? ReservationDurationLimitField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservationDurationLimitSpecified;
	private long? ReservationDurationRemainingField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservationDurationRemainingSpecified;

	//Constructor
	public CloneTokenInfo() {}






	/// <summary>
	///    The reserve size of this token.
	/// </summary>
	[XmlElement("reserve-size")]
	public decimal ReserveSize {
    	get {
        	return this.ReserveSizeField;
        }
        set {
        	// Unlike the nullable duration properties below, this setter raises no Specified flag.
        	this.ReserveSizeField = value;
      	}
  	}	



	/// <summary>
	///    The node that hosts the local copy of this token.
	/// </summary>
	[XmlElement("node")]
	public string Node {
    	get {
        	return this.NodeField;
        }
        set {
        	this.NodeField = value;
      	}
  	}	



	/// <summary>
	///    The reservation token UUID, which is created by "volume clone
	///    reservation token create" and consumed by "volume clone create".
	/// </summary>
	[XmlElement("token-uuid")]
	public string TokenUuid {
    	get {
        	return this.TokenUuidField;
        }
        set {
        	// This UUID links a token made by volume clone reservation token create to the volume
        	// clone create that consumes it.
        	this.TokenUuidField = value;
      	}
  	}	



	/// <summary>
	///    Next reservation duration from now to expiring. It will be
	///    queried by each node's transport_reservation_update_daemon
	///    periodically and updated in WAFLish to remind the remote
	///    partner of remote reservations that when the timeout is
	///    running low, so that it can initiate the refresh workflow.
	/// </summary>
	[XmlElement("reservation-duration-limit")]
	public long? ReservationDurationLimit {
    	get {
        	return this.ReservationDurationLimitField;
        }
        set {
        	this.ReservationDurationLimitField = value;
        	// Each assignment marks the element for output, null included.
        	this.ReservationDurationLimitSpecified = true;
      	}
  	}	



	/// <summary>
	///    The remaining reservation duration from now to expiring
	///    as maintained by the local node. It will be queried by
	///    each node's transport_reservation_update_daemon periodically
	///    and updated in WAFLish to remind the remote partner of
	///    remote reservations that when the timeout is running low,
	///    so that it can initiate the refresh workflow.
	/// </summary>
	[XmlElement("reservation-duration-remaining")]
	public long? ReservationDurationRemaining {
    	get {
        	return this.ReservationDurationRemainingField;
        }
        set {
        	this.ReservationDurationRemainingField = value;
        	// This counts down toward expiry, and the remote partner is reminded when it runs low
        	// so a refresh can start. Every assignment raises the Specified flag.
        	this.ReservationDurationRemainingSpecified = true;
      	}
  	}	


}
}
