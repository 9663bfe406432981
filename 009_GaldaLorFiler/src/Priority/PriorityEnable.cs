namespace GaldaLor.Filer.Priority {
    
    /// <summary>
    /// Enables the Priority Option. To activate it, reboot with /etc/rc updated.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("priority-enable")]
    public partial class PriorityEnable : global::GaldaLor.NaApi<global::GaldaLor.Filer.Priority.PriorityEnableResult> {
    }
}
