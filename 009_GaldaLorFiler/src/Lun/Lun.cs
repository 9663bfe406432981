namespace GaldaLor.Filer.Lun
{
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.IO;
    using global::System.Net.Security;

    /// <summary>
    ///Deletes an attribute from a specified LUN.
    /// <field name="Name">
    ///<para>
    ///<para>Name of the LUN attribute. There are two valid
    ///values: "comment" and "state_change_start_time"</para>
    ///</para>
    ///</field>
    /// <field name="Path">
    ///<para>
    ///<para>The path to the LUN from which the attribute will
    ///be deleted.</para>
    ///</para>
    ///</field>
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>lun.attributes:modify</c></para>
    ///</remarks>
    [XmlRoot("lun-unset-attribute")]
    public partial class LunUnsetAttribute : NaApi<Filer.Lun.LunUnsetAttributeResult> {
        private string NameField;
        private string PathField;
    
        ///<summary>
        ///<para>
        ///Name of the LUN attribute. There are two valid
        ///values: "comment" and "state_change_start_time"
        ///</para>
        ///</summary>
        [XmlElement("name")]
        public string Name {
        // Only "comment" and "state_change_start_time" are documented as valid. Nothing here
        // checks this, so any other name reaches the server unchanged.
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///The path to the LUN from which the attribute will
        ///be deleted.
        ///</para>
        ///</summary>
        [XmlElement("path")]
        public string Path {
        // The path is sent as given, with no format check before the call.
        get {
            return this.PathField;
        }
        set {
            this.PathField = value;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public class LunUnsetAttributeResult : ApiResult {
    }

    /// <summary>
    ///Bring a LUN online.
    /// <field name="Force">
    ///<para>
    ///<para>Default value: false</para>
    ///</para>
    ///</field>
    /// <field name="ForceSpecified">
    ///<para>
    ///<para>Default value: false</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="Path">
    ///<para>
    ///<para>The path to the LUN to be brought online.</para>
    ///</para>
    ///</field>
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>lun.state:modify</c></para>
    ///</remarks>
    [XmlRoot("lun-online")]
    public partial class LunOnline : NaApi<LunOnlineResult> {
        private Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string PathField;
    
        ///<summary>
        ///<para>
        ///Default value: false
        ///</para>
        ///</summary>
        [XmlElement("force")]
        public Nullable<bool> Force {
        // The server default is false. Null leaves force out of the request.
        get {
            return this.ForceField;
        }
        set {
            this.ForceField = value;
            // Any assignment marks force as supplied, so an explicit false is sent rather than
            // left to the default.
            this.ForceSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>
        ///The path to the LUN to be brought online.
        ///</para>
        ///</summary>
        [XmlElement("path")]
        public string Path {
        get {
            return this.PathField;
        }
        set {
            // The path is sent as given. A null path leaves the element out of the request.
            this.PathField = value;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public class LunOnlineResult : ApiResult {
    }
}
