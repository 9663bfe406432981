namespace GaldaLor.Filer.Priority {
    
    /// <summary>
    /// Deprecated in Data ONTAP 8.2. Use the equivalent
    /// information in the return value of
    /// perfJobClassificationDefaultsGet in 8.2.0 and later.
    /// 
    /// List information about the default
    /// settings for a priority volume.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("priority-list-info-default")]
    public partial class PriorityListInfoDefault : global::GaldaLor.NaApi<global::GaldaLor.Filer.Priority.PriorityListInfoDefaultResult> {
    }
}
