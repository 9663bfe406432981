namespace GaldaLor.Filer.Fpolicy {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// API to see the status of a file screening policy.
    /// </summary>
    [XmlRoot("fpolicy-status")]
    public class FpolicyStatus : NaApi<FpolicyStatusResult> {

    }
}
