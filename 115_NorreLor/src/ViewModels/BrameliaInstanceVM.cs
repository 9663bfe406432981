/*
 * Plain data holder for an instance's name and description, plus its folder's name and
 * description.
 */
namespace NorreLor.ViewModels
{
    public class FlowsterInstanceVM
    {
        public string InstanceName { get; set; }
        public string InstanceDescription { get; set; }
        public string InstanceFolderName { get; set; }
        public string InstanceFolderDescription { get; set; }
    }
}
