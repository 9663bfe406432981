/*
 * Request for igroup-rename, typed to IgroupRenameResult through NaApi; it sends two strings,
 * initiator-group-name and initiator-group-new-name, under the igroup-rename root.
 */
namespace GaldaLor.Filer.Vserver.Igroup;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("igroup-rename")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class IgroupRename : NaApi<IgroupRenameResult>
{
    /// <summary>
    /// Neither field has a Specified flag or a null check, so a name left unset is simply missing
    /// from the XML rather than rejected here.
    /// </summary>
    private global::System.String InitiatorGroupNameField;
    private global::System.String InitiatorGroupNewNameField;
    [XmlElement("initiator-group-name")]
    public System.String InitiatorGroupName
    {
        get
        {
            return this.InitiatorGroupNameField;
        }
        set
        {
            this.InitiatorGroupNameField = value;
        }
    }

    [XmlElement("initiator-group-new-name")]
    public System.String InitiatorGroupNewName
    {
        get
        {
            return this.InitiatorGroupNewNameField;
        }
        set
        {
            this.InitiatorGroupNewNameField = value;
        }
    }
}
