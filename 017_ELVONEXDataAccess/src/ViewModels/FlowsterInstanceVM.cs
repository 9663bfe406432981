namespace ELVONEX.DataAccess.ViewModels
{
    /// <summary>
    /// Name and description of the first Flowster instance and of its folder, read for the
    /// installer.
    /// </summary>
    public class FlowsterInstanceVM
    {
        public string InstanceName { get; set; }
        public string InstanceDescription { get; set; }
        public string InstanceFolderName { get; set; }
        public string InstanceFolderDescription { get; set; }
    }
}
