using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Diagnosis
{
/// <summary>
/// Information about the diagnosis alerts.
/// </summary>
[XmlRoot("diagnosis-alert-info")]
public class DiagnosisAlertInfo : GaldaLor.NaSerializable
{

	/// <summary>
	/// True if the alert has been acknowledged.
	/// </summary>
	[XmlElement("acknowledge")]
	public bool? Acknowledge
	{
		get { return acknowledge; }
		// Assigning Acknowledge, even false or null, sets AcknowledgeSpecified, and only then is
		// the element written. Reading a reply goes through this setter, so the flag shows that
		// the element was present.
		set { acknowledge = value; AcknowledgeSpecified = true; }
	}
	private bool? acknowledge;
	/// <summary>
	/// XmlIgnore keeps the flag out of the XML. XmlSerializer matches it to Acknowledge by the
	/// Specified suffix.
	/// </summary>
	[XmlIgnore]
	public bool AcknowledgeSpecified;

	/// <summary>
	/// The person who acknowledged the alert.
	/// </summary>
	[XmlElement("acknowledger")]
	public string Acknowledger { get; set; }

	/// <summary>
	/// Additional information about the alert.
	/// </summary>
	[XmlArray("additional-info")]
	[XmlArrayItem("string")]
	public string[] AdditionalInfo { get; set; }

	/// <summary>
	/// Unique identifier of the alert.
	/// </summary>
	[XmlElement("alert-id")]
	public string AlertId { get; set; }

	/// <summary>
	/// Hardware component that triggered the alert.
	/// </summary>
	[XmlElement("alerting-resource")]
	public string AlertingResource { get; set; }

	/// <summary>
	/// The name of the hardware component that triggered the alert.
	/// </summary>
	[XmlElement("alerting-resource-name")]
	public string AlertingResourceName { get; set; }

	/// <summary>
	/// Steps to be taken to resolve the condition.
	/// </summary>
	[XmlElement("corrective-actions")]
	public string CorrectiveActions { get; set; }

	/// <summary>
	/// The time at which the alert was generated.
	/// </summary>
	[XmlElement("indication-time")]
	public int IndicationTime { get; set; }

	/// <summary>
	/// The monitor subsystem that triggered the alert.
	/// </summary>
	[XmlElement("monitor")]
	public string Monitor { get; set; }

	/// <summary>
	/// Identifier of the node where the alert was generated.
	/// </summary>
	[XmlElement("node")]
	public string Node { get; set; }

	/// <summary>
	/// Perceived severity of the alert.
	/// </summary>
	[XmlElement("perceived-severity")]
	public string PerceivedSeverity { get; set; }

	/// <summary>
	/// The threshold policy of the alert.
	/// </summary>
	[XmlElement("policy")]
	public string Policy { get; set; }

	/// <summary>
	/// Effect of the alert.
	/// </summary>
	[XmlElement("possible-effect")]
	public string PossibleEffect { get; set; }

	/// <summary>
	/// Identifier of the condition which triggered the alert.
	/// </summary>
	[XmlElement("probable-cause")]
	public string ProbableCause { get; set; }

	/// <summary>
	/// Elaborated description of the probable-cause.
	/// </summary>
	[XmlElement("probable-cause-description")]
	public string ProbableCauseDescription { get; set; }

	/// <summary>
	/// Subsystem of the node where the alert was generated.
	/// </summary>
	[XmlElement("subsystem")]
	public string Subsystem { get; set; }

	/// <summary>
	/// Specifies if this alert should be hidden from active monitoring.
	/// </summary>
	[XmlElement("suppress")]
	public bool? Suppress
	{
		get { return suppress; }
		// Suppress follows the same rule as Acknowledge. Assigning false still sends the element,
		// so clear SuppressSpecified to leave it out.
		set { suppress = value; SuppressSpecified = true; }
	}
	private bool? suppress;
	/// <summary>
	/// The flag and the property must keep matching names, or the element is written even when
	/// never assigned.
	/// </summary>
	[XmlIgnore]
	public bool SuppressSpecified;

	/// <summary>
	/// The person who suppressed the alert.
	/// </summary>
	[XmlElement("suppressor")]
	public string Suppressor { get; set; }
}

}
