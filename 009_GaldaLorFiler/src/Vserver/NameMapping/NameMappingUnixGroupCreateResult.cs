namespace GaldaLor.Filer.Vserver.NameMapping {
    /// <summary>
    /// Results from call to function NameMappingUnixGroupCreate
    /// Possible errors: 
    ///  13114201: "name-mapping." entry already exists
    ///  13114295: UNIX group name specified is not in the group table
    ///  13114300: UNIX group name is not specified
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class NameMappingUnixGroupCreateResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Stays null unless the request set ReturnRecord to true and the reply included a result
        /// element.
        /// </summary>
        private UnixGroupInfo ResultField;
        
        /// <summary>
        /// If 'return-record' is set to 'true' in the input, information about the new UNIX group.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("result")]
        public UnixGroupInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
