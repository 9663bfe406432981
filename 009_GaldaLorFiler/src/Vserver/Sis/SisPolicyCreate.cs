using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis {

///<summary>
///Create a new policy
///</summary>
[XmlRoot("sis-policy-create")]
public partial class SisPolicyCreate : NaApi<SisPolicyCreateResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogThresholdPercentSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
        /// <summary>
    /// This element sets the value of the changelog percentage. It contains the value
    /// of the percentage to set the changelog threshold to. A valid threshold is an
    /// integer value. For example, if changelog-threshold-percent is set to <10>,
    /// when the file system is 1TB in size, there will be an asynchronous scan initiated
    /// when there are 100GB of new data or metadata in the file system.
    /// </summary>

    [XmlElement("changelog-threshold-percent")]
    public Nullable<int> ChangelogThresholdPercent {
        // The value is a percentage of file system size. For example, 5 on a 2TB file system
        // starts a scan after 100GB of new data or metadata. Being an int, it takes whole
        // percentages only.
        get {
            return this.ChangelogThresholdPercentField;
        }
        set {
            this.ChangelogThresholdPercentField = value;
            // Assigning the property sets ChangelogThresholdPercentSpecified so XmlSerializer
            // writes the element, even when the value is null.
            ChangelogThresholdPercentSpecified = true;
        }
    }

    private Nullable<int> ChangelogThresholdPercentField;

    /// <summary>
    /// Specifies the policy's comment field.
    /// </summary>

    [XmlElement("comment")]
    public string Comment {
        get {
            return this.CommentField;
        }
        set {
            this.CommentField = value;
        }
    }

    private string CommentField;

    /// <summary>
    /// Specifies the policy's duration field.
    /// </summary>

    [XmlElement("duration")]
    public string Duration {
        get {
            return this.DurationField;
        }
        set {
            this.DurationField = value;
        }
    }

    private string DurationField;

    /// <summary>
    /// This element sets the value of the enabled flag.
    /// </summary>

    [XmlElement("enabled")]
    public Nullable<bool> Enabled {
        get {
            return this.EnabledField;
        }
        set {
            this.EnabledField = value;
            // Enabled raises its Specified flag on every assignment, just as
            // ChangelogThresholdPercent does.
            EnabledSpecified = true;
        }
    }

    private Nullable<bool> EnabledField;

    /// <summary>
    /// Specifies the policy name.
    /// </summary>

    [XmlElement("policy-name")]
    public string PolicyName {
        get {
            return this.PolicyNameField;
        }
        set {
            this.PolicyNameField = value;
        }
    }

    private string PolicyNameField;

    /// <summary>
    /// Specifies deduplication policy type.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "GARBAGE_COLLECTION"
    /// <p>
    /// GARBAGE_COLLECTION
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("policy-type")]
    public string PolicyType {
        // Only "GARBAGE_COLLECTION" is listed. The string is sent unchanged, so keep the uppercase
        // spelling.
        get {
            return this.PolicyTypeField;
        }
        set {
            this.PolicyTypeField = value;
        }
    }

    private string PolicyTypeField;

    /// <summary>
    /// This element contains the name of the policy to apply.
    /// </summary>

    [XmlElement("qos-policy")]
    public string QosPolicy {
        get {
            return this.QosPolicyField;
        }
        set {
            this.QosPolicyField = value;
        }
    }

    private string QosPolicyField;

    /// <summary>
    /// Contains the schedule when policy should run.
    /// Possible values:
    /// <ul>
    /// <li> "MANUAL"
    /// <p>
    /// MANUAL
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("schedule")]
    public string Schedule {
        // Only "MANUAL" is listed, in uppercase, and the string is sent unchanged.
        get {
            return this.ScheduleField;
        }
        set {
            this.ScheduleField = value;
        }
    }

    private string ScheduleField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SisPolicyCreateResult : ApiResult {
}
}
