namespace GaldaLor.Filer.Vserver.Nameservice {
    /// <summary>
    /// Results from call to function NameserviceNisStatisticsClear
    /// Possible errors: 
    ///  14680802: Vserver does not exist.
    ///  13116518: Unable to access NIS domain information.
    ///  13116732: An RPC error occurred.
    ///  13116768: NIS server not bound
    ///  13117199: Internal error. Could not read bind information
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class NameserviceNisStatisticsClearResult : GaldaLor.ApiResult {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. The results element for this
        /// call has no members of its own.
        /// </summary>
        public NameserviceNisStatisticsClearResult() {
        }
    }
}
