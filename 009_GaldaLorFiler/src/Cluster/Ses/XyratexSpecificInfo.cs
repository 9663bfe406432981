using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.Ses
{
    /// <summary>
    /// Vendor-specific shelf fields. Both are strings, so any leading zeros or letters in the
    /// setting or serial survive unchanged.
    /// </summary>
    [XmlRoot("xyratex-specific-info")]
    public class XyratexSpecificInfo: NaSerializable
{
///<summary>
///
///<para>Xyratex is an external vendor for JBOD shelves based on SES protocol. This element represents Option setting number of the shelf. </para>
///
///</summary>
[XmlElement("xyratex-option-setting")]
public string XyratexOptionSetting
{
get { return this.XyratexOptionSettingField;}
set { this.XyratexOptionSettingField = value; }
}
/// <summary>
/// Provides storage for the <see cref="XyratexOptionSetting" /> property.
/// </summary>
private string XyratexOptionSettingField;




///<summary>
///
///<para>Xyratex is an external vendor for JBOD shelves based on SES protocol. This element represents serial number of the shelf. </para>
///
///</summary>
[XmlElement("xyratex-serial-no")]
public string XyratexSerialNo
{
get { return this.XyratexSerialNoField;}
set { this.XyratexSerialNoField = value; }
}
/// <summary>
/// Provides storage for the <see cref="XyratexSerialNo" /> property.
/// </summary>
private string XyratexSerialNoField;



/// <summary>
/// Initializes a new instance of the <see cref="XyratexSpecificInfo" /> class.
/// </summary>
public XyratexSpecificInfo()
{
}        
	}
}
