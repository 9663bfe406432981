/*
 * Serializable record read from a quota-status-attributes element, naming a Volume and a Vserver
 * alongside Status, Substatus and Reason strings. Those three are free text with no enumeration
 * behind them. PercentComplete is an optional number guarded by a Specified flag. QuotaErrorMsgs
 * collects each quota-error-msg child into an array.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("quota-status-attributes")]
	public partial class QuotaStatusAttributes : GaldaLor.NaSerializable { 
	    private long? PercentCompleteField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;
	    private string[] QuotaErrorMsgsField;
	    private string ReasonField;
	    private string StatusField;
	    private string SubstatusField;
	    private string VolumeField;
	    private string VserverField;
	    /// <summary>
	    /// Nothing here limits the value to 0 to 100; any long is stored and written as given.
	    /// </summary>
	    [XmlElement(ElementName="percent-complete")]
	    public long? PercentComplete {
	        get { return this.PercentCompleteField; }
	        set {
	            this.PercentCompleteField = value; 
	            this.PercentCompleteSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// A null array omits quota-error-msgs when written. On read, the property stays null
	    /// unless that wrapper element is present.
	    /// </summary>
	    [XmlArray("quota-error-msgs", IsNullable=false)]
	    [XmlArrayItem("quota-error-msg")]
	    public string[] QuotaErrorMsgs {
	        get { return this.QuotaErrorMsgsField; }
	        set { this.QuotaErrorMsgsField = value; }
	    }
	
	    [XmlElement(ElementName="reason", IsNullable=false)]
	    public string Reason {
	        get { return this.ReasonField; }
	        set { this.ReasonField = value; }
	    }
	
	    [XmlElement(ElementName="status", IsNullable=false)]
	    public string Status {
	        get { return this.StatusField; }
	        set { this.StatusField = value; }
	    }
	
	    [XmlElement(ElementName="substatus", IsNullable=false)]
	    public string Substatus {
	        get { return this.SubstatusField; }
	        set { this.SubstatusField = value; }
	    }
	
	    [XmlElement(ElementName="volume", IsNullable=false)]
	    public string Volume {
	        get { return this.VolumeField; }
	        set { this.VolumeField = value; }
	    }
	
	    [XmlElement(ElementName="vserver", IsNullable=false)]
	    public string Vserver {
	        get { return this.VserverField; }
	        set { this.VserverField = value; }
	    }
	}
}
