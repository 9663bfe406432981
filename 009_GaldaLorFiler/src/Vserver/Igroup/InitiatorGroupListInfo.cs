/*
 * Holds a single initiator group name for XML under the initiator-group-list-info root, read and
 * written through the NaSerializable base; the property only stores the value.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Igroup
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("initiator-group-list-info")]
public partial class InitiatorGroupListInfo : global::GaldaLor.NaSerializable
{
    /// <summary>
    /// Starts as null; XmlSerializer omits a null string element.
    /// </summary>
    private string InitiatorGroupNameField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
    public string InitiatorGroupName
    {
        get { return this.InitiatorGroupNameField; }
        set { this.InitiatorGroupNameField = value; }
    }
}
}
