/*
 * Request for fpolicy-policy-event-create, serialized under that root and typed to
 * FpolicyPolicyEventCreateResult through NaApi. It carries an event name and a protocol as
 * strings, plus two string lists wrapped as file-operations and filter-string. It also has two
 * optional booleans whose setters raise matching Specified flags, so those booleans are written
 * only after being set.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("fpolicy-policy-event-create")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FpolicyPolicyEventCreate : NaApi<FpolicyPolicyEventCreateResult>
{
    private global::System.String EventNameField;
    /// <summary>
    /// Each entry becomes an fpolicy-operation item inside file-operations, and FilterString does
    /// the same with fpolicy-filter items inside filter-string. A null array drops its wrapper
    /// element.
    /// </summary>
    private string[] FileOperationsField;
    private string[] FilterStringField;
    private global::System.String ProtocolField;
    private global::System.Nullable<global::System.Boolean> ReturnRecordField;
    /// <summary>
    /// ReturnRecordSpecified starts false, so return-record is left out of the request unless
    /// ReturnRecord has been assigned. A caller may also set the flag directly to send or suppress
    /// the element.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    private global::System.Nullable<global::System.Boolean> VolumeOperationField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeOperationSpecified;
    [XmlElement("event-name")]
    public System.String EventName
    {
        get
        {
            return this.EventNameField;
        }
        set
        {
            this.EventNameField = value;
        }
    }

    [XmlArray("file-operations")]
    [XmlArrayItem("fpolicy-operation")]
    public string[] FileOperations
    {
        get
        {
            return this.FileOperationsField;
        }
        set
        {
            this.FileOperationsField = value;
        }
    }

    [XmlArray("filter-string")]
    [XmlArrayItem("fpolicy-filter")]
    public string[] FilterString
    {
        get
        {
            return this.FilterStringField;
        }
        set
        {
            this.FilterStringField = value;
        }
    }

    [XmlElement("protocol")]
    public System.String Protocol
    {
        get
        {
            return this.ProtocolField;
        }
        set
        {
            this.ProtocolField = value;
        }
    }

    [XmlElement("return-record")]
    public System.Nullable<System.Boolean> ReturnRecord
    {
        get
        {
            return this.ReturnRecordField;
        }
        set
        {
            this.ReturnRecordField = value;
            this.ReturnRecordSpecified = true;
        }
    }

    [XmlElement("volume-operation")]
    public System.Nullable<System.Boolean> VolumeOperation
    {
        get
        {
            return this.VolumeOperationField;
        }
        set
        {
            this.VolumeOperationField = value;
            this.VolumeOperationSpecified = true;
        }
    }
}
