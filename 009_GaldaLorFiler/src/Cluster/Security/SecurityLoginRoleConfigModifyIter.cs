using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GaldaLor.Filer.Cluster.Security {
/// <summary>
/// Modifies attributes for the given login roles
/// </summary>
[XmlRoot("security-login-role-config-modify-iter")]
public partial class SecurityLoginRoleConfigModifyIter
        :NaApi<SecurityLoginRoleConfigModifyIterResult> {
    private SecurityLoginRoleConfigInfo AttributesField;
    private bool? ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private long? MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SecurityLoginRoleConfigInfo QueryField;
    private bool? ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private bool? ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    /// <summary>
    /// Attributes for updating the given login role(s).
    /// </summary>
    [XmlElement("attributes")]
    public SecurityLoginRoleConfigInfo Attributes {
        // Holds the new values, while Query picks the roles that receive them; both are
        // SecurityLoginRoleConfigInfo, so they are easy to swap by mistake.
        get { return AttributesField; }
        set { AttributesField = value; }
    }

    /// <summary>
    /// If true, continue the operation on remaining objects if one or more
    /// objects fail to apply. The default is false. This is advised when
    /// multiple objects are provided as input. This keeps the API from
    /// exiting after the first failure in processing the input objects.
    /// </summary>
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure {
        // Left unset, the documented default of false stops the run at the first failure.
        get { return ContinueOnFailureField; }
        set {
            // Any assignment, null included, sets ContinueOnFailureSpecified; nothing here resets
            // it.
            ContinueOnFailureField = value;
            ContinueOnFailureSpecified = true;
        }
    }

    /// <summary>
    /// Maximum number of failures to allow before aborting the operation
    /// and returning an error message.
    /// </summary>
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount {
        // With ContinueOnFailure true, this cap is what still ends a run with many failures.
        get { return MaxFailureCountField; }
        set {
            // Any assignment, null included, sets MaxFailureCountSpecified; nothing here resets
            // it.
            MaxFailureCountField = value;
            MaxFailureCountSpecified = true;
        }
    }

    /// <summary>
    /// Maximum number of objects to be operated on before returning the
    /// tag. The default value is 100.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
        // Left unset, 100 applies; 250 matching roles then take three calls (100, 100, 50), each
        // passing the previous NextTag as Tag.
        get { return MaxRecordsField; }
        set {
            // Any assignment, null included, sets MaxRecordsSpecified; nothing here resets it.
            MaxRecordsField = value;
            MaxRecordsSpecified = true;
        }
    }

    /// <summary>
    /// Query for login roles.
    /// </summary>
    [XmlElement("query")]
    public SecurityLoginRoleConfigInfo Query {
        // Selects the roles to change; Attributes carries what they are changed to.
        get { return QueryField; }
        set { QueryField = value; }
    }

    /// <summary>
    /// If set to true, the list of login roles that failed is returned in
    /// the output.
    /// Possible values: "true", "false"
    /// </summary>
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList {
        get { return ReturnFailureListField; }
        set {
            // Any assignment, null included, sets ReturnFailureListSpecified; nothing here resets
            // it.
            ReturnFailureListField = value;
            ReturnFailureListSpecified = true;
        }
    }

    /// <summary>
    /// If set to true, the list of login roles successfully processed is
    /// returned in the output. The default setting is true.
    /// Possible values: "true", "false"
    /// </summary>
    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList {
        get { return ReturnSuccessListField; }
        set {
            // Any assignment, null included, sets ReturnSuccessListSpecified; nothing here resets
            // it.
            ReturnSuccessListField = value;
            ReturnSuccessListSpecified = true;
        }
    }

    /// <summary>
    /// Tag from a previous security-login-role-config-modify-iter API.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
        // Set this to the NextTag of the previous result to continue the same run.
        get { return TagField; }
        set { TagField = value; }
    }
}

/// <summary>
/// Modifies attributes for the given login roles
/// </summary>
[XmlRoot("results")]
public partial class SecurityLoginRoleConfigModifyIterResult
        :ApiResult {
    private SecurityLoginRoleConfigModifyIterInfo[] FailureListField;
    private string NextTagField;
    private long? NumFailedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private long? NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private SecurityLoginRoleConfigModifyIterInfo[] SuccessListField;
    /// <summary>
    /// List of login roles for which the API failed.
    /// </summary>
    [XmlArray("failure-list"), XmlArrayItem("security-login-role-config-modify-iter-info")]
    public SecurityLoginRoleConfigModifyIterInfo[] FailureList {
        // Expect it only when ReturnFailureList was set to true in the request.
        get { return FailureListField; }
        set { FailureListField = value; }
    }

    /// <summary>
    /// The tag element is used when the number of values to be returned
    /// either as a direct result of invoking the API or as a result of
    /// iterating over the set of remaining values is such that it exceeds the
    /// maximum number of records specified by the max records property.
    /// Users can provide the tag element either with the max records to
    /// constrain the number of values returned or with a new maximum record
    /// value in conjunction with an existing tag to iterate over a data set.
    /// In either case the response will provide a new tag element that can be
    /// provided in a subsequent invocation of the API in order to retrieve the
    /// next set of values.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
        // Copy this into the next request's Tag to process the next batch.
        get { return NextTagField; }
        set { NextTagField = value; }
    }

    /// <summary>
    /// Number of login roles for which the operation failed.
    /// </summary>
    [XmlElement("num-failed")]
    public long? NumFailed {
        get { return NumFailedField; }
        set {
            // Any assignment, null included, sets NumFailedSpecified; nothing here resets it.
            NumFailedField = value;
            NumFailedSpecified = true;
        }
    }

    /// <summary>
    /// Number of login roles for which the operation succeeded.
    /// </summary>
    [XmlElement("num-succeeded")]
    public long? NumSucceeded {
        get { return NumSucceededField; }
        set {
            // Any assignment, null included, sets NumSucceededSpecified; nothing here resets it.
            NumSucceededField = value;
            NumSucceededSpecified = true;
        }
    }

    /// <summary>
    /// List of login roles for which the API succeeded.
    /// </summary>
    [XmlArray("success-list"), XmlArrayItem("security-login-role-config-modify-iter-info")]
    public SecurityLoginRoleConfigModifyIterInfo[] SuccessList {
        // Returned by default; set ReturnSuccessList to false to leave it out.
        get { return SuccessListField; }
        set { SuccessListField = value; }
    }
}
}
