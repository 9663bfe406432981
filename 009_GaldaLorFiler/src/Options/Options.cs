namespace GaldaLor.Filer.Options
{
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;

    /// <summary>
    ///Modify a Data ONTAP option. The specified option is available for modification, and its new name value pair was assigned successfully.
    /// <field name="Name">
    ///<para>
    ///Name of the option.
    ///</para>
    ///</field>
    /// <field name="Value">
    ///<para>
    ///Value of the option.
    ///</para>
    ///</field>
    ///<remarks>
    ///The available options are itemized in the na_options man page and include the hostname, and the timezone on which a specific storage controller is operating. In addition, the supported options, their valid values and default values are also published in this man page. Accesses to this API may be audited, and the name option value pair is recorded in the corresponding audit trail.
    ///<para>Required capabilities:</para>
    ///<para><c>cluster.options:modify</c></para>
    ///</remarks>
    [XmlRoot("options-set")]
    public partial class OptionsSet : NaApi<OptionsSetResult> {
        private string NameField;
        private string ValueField;
    
        ///<summary>
        ///<para>
        ///Name of the option.
        ///</para>
        ///</summary>
        [XmlElement("name")]
        public string Name {
        // The name is sent as given. Nothing here checks it against the known options before the
        // call.
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Value of the option.
        ///</para>
        ///</summary>
        [XmlElement("value")]
        public string Value {
        // Every option value travels as text whatever its type on the controller, so a number must
        // be passed as its string form.
        get {
            return this.ValueField;
        }
        set {
            this.ValueField = value;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="ClusterConstraint">
    ///<para>
    ///Reason that the API failed, if the reason is a cluster
    ///constraint.
    ///</para>
    ///</field>
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="Message">
    ///<para>
    ///Readable description of the error.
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
    public partial class OptionsSetResult : ApiResult {
        private string ClusterConstraintField;
        private string MessageField;
    
        ///<summary>
        ///<para>
        ///Reason that the API failed, if the reason is a cluster
        ///constraint.
        ///</para>
        ///</summary>
        [XmlElement("cluster-constraint")]
        public string ClusterConstraint {
        // Filled only when the failure comes from a cluster constraint. It stays null for other
        // failures and on success.
        get {
            return this.ClusterConstraintField;
        }
        set {
            this.ClusterConstraintField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Readable description of the error.
        ///</para>
        ///</summary>
        [XmlElement("message")]
        public string Message {
        // Readable text for people. Branch on the status or code of the result, not on this
        // wording.
        get {
            return this.MessageField;
        }
        set {
            this.MessageField = value;
        }
        }
    }
}
