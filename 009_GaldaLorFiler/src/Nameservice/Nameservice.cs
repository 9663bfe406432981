namespace GaldaLor.Filer.Nameservice
{
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;

    /// <summary>
    ///Map Unix User to Windows User.
    /// <field name="User">
    ///<para>
    ///<para>Name of the user to map.</para>
    ///</para>
    ///</field>
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>ontap_privilege:nameservice_map_user</c></para>
    ///</remarks>
    [XmlRoot("nameservice-map-unix-to-windows")]
    public partial class NameserviceMapUnixToWindows : NaApi<NameserviceMapUnixToWindowsResult> {
        private string UserField;
    
        ///<summary>
        ///<para>
        ///Name of the user to map.
        ///</para>
        ///</summary>
        [XmlElement("user")]
        public string User {
        // The user name is sent as given. A null name leaves the element out of the request.
        get {
            return this.UserField;
        }
        set {
            this.UserField = value;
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
    /// <field name="Domain">
    ///<para>
    ///<para>Domain of the user if mapped</para>
    ///</para>
    ///</field>
    /// <field name="User">
    ///<para>
    ///<para>Name of the user if mapped</para>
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
    public partial class NameserviceMapUnixToWindowsResult : ApiResult {
        private string DomainField;
        private string UserField;
    
        ///<summary>
        ///<para>Domain of the user if mapped</para>
        ///</summary>
        [XmlElement("domain")]
        public string Domain {
        // Domain and User stay null when no mapping came back. Check User before using Domain.
        get {
            return this.DomainField;
        }
        set {
            this.DomainField = value;
        }
        }
    
        ///<summary>
        ///<para>Name of the user if mapped</para>
        ///</summary>
        [XmlElement("user")]
        public string User {
        // Null when the reply has no user element, which is the unmapped case.
        get {
            return this.UserField;
        }
        set {
            this.UserField = value;
        }
        }
    }
}
