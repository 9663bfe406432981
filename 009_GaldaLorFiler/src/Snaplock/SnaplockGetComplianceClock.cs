namespace GaldaLor.Filer.Snaplock {
    
    /// <summary>
    /// Get the compliance clock time of a SnapLock or
    /// SnapLock Enterprise system.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("snaplock-get-compliance-clock")]
    public partial class SnaplockGetComplianceClock : global::GaldaLor.NaApi<global::GaldaLor.Filer.Snaplock.SnaplockGetComplianceClockResult> {
    }
}
