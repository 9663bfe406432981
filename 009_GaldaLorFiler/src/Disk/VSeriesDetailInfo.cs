using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Disk
{
/// <summary>
/// Disk fabric detail info.
/// </summary>
[XmlRoot("v-series-detail-info")]
public class VSeriesDetailInfo : GaldaLor.NaSerializable
{

	/// <summary>
	/// WWN of the Alternate Controller port.
	/// </summary>
	[XmlElement("alternate-array-node-wwn")]
	public string AlternateArrayNodeWwn { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: WWN of the Alternate Array Port.
	/// </summary>
	[XmlElement("alternate-array-port-wwn")]
	public string AlternateArrayPortWwn { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: WWN of the Alternate Array Switch Port.
	/// </summary>
	[XmlElement("alternate-array-switch-port-wwn")]
	public string AlternateArraySwitchPortWwn { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: WWN of the Alternate Controller Port
	/// </summary>
	[XmlElement("alternate-controller-port-wwn")]
	public string AlternateControllerPortWwn { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: Alternate LUN number.
	/// </summary>
	[XmlElement("alternate-lun-number")]
	public int? AlternateLunNumber { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: Alternate Switch Name.
	/// </summary>
	[XmlElement("alternate-switch-name")]
	public string AlternateSwitchName { get; set; }

	/// <summary>
	/// Alternate path of array-LUN mapping: Alternate Switch Port.
	/// </summary>
	[XmlElement("alternate-switch-port")]
	public int? AlternateSwitchPort
	{
		get { return alternateSwitchPort; }
		// Unlike the LUN numbers, the switch port is written only after it is assigned. Assigning
		// null still sets the flag, so the flag records the assignment, not a non-null value.
		set { alternateSwitchPort = value; AlternateSwitchPortSpecified = true; }
	}
	private int? alternateSwitchPort;
	/// <summary>
	/// XmlIgnore keeps the flag out of the XML, and XmlSerializer links it to AlternateSwitchPort
	/// by name. When reading, the setter raises the flag whenever the element is present.
	/// </summary>
	[XmlIgnore]
	public bool AlternateSwitchPortSpecified;

	/// <summary>
	/// Alternate path of array-LUN mapping: WWN of the Alternate Vseries Port.
	/// </summary>
	[XmlElement("alternate-vseries-port-wwn")]
	public string AlternateVseriesPortWwn { get; set; }

	/// <summary>
	/// WWN of the Primary Controller nPort.
	/// </summary>
	[XmlElement("primary-array-node-wwn")]
	public string PrimaryArrayNodeWwn { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: WWN of the Primary Array port.
	/// </summary>
	[XmlElement("primary-array-port-wwn")]
	public string PrimaryArrayPortWwn { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: WWN of the Primary Array Switch Port.
	/// </summary>
	[XmlElement("primary-array-switch-port-wwn")]
	public string PrimaryArraySwitchPortWwn { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: WWN of the Primary Controller Port.
	/// </summary>
	[XmlElement("primary-controller-port-wwn")]
	public string PrimaryControllerPortWwn { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: Primary LUN Number.
	/// </summary>
	[XmlElement("primary-lun-number")]
	public int? PrimaryLunNumber { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: Primary Switch Name.
	/// </summary>
	[XmlElement("primary-switch-name")]
	public string PrimarySwitchName { get; set; }

	/// <summary>
	/// Primary path of array-LUN mapping: Primary Switch Port.
	/// </summary>
	[XmlElement("primary-switch-port")]
	public int? PrimarySwitchPort
	{
		get { return primarySwitchPort; }
		// Same rule as AlternateSwitchPort. Clear PrimarySwitchPortSpecified to leave the element
		// out again after a value was assigned.
		set { primarySwitchPort = value; PrimarySwitchPortSpecified = true; }
	}
	private int? primarySwitchPort;
	/// <summary>
	/// The flag and the property must keep matching names, or XmlSerializer stops linking them and
	/// always writes the element.
	/// </summary>
	[XmlIgnore]
	public bool PrimarySwitchPortSpecified;

	/// <summary>
	/// Primary path of array-LUN mapping: WWN of the Primary Vseries Port.
	/// </summary>
	[XmlElement("primary-vseries-port-wwn")]
	public string PrimaryVseriesPortWwn { get; set; }

	/// <summary>
	/// String describing array product/model.
	/// </summary>
	[XmlElement("product-id")]
	public string ProductId { get; set; }
}

}
