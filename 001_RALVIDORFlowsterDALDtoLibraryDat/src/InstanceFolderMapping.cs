namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class InstanceFolderMapping
    {
        public int Id { get; set; }
        public int? FolderId { get; set; }
        public int? InstanceId { get; set; }

        public InstanceFolder Folder { get; set; }
        public FlowsterInstance Instance { get; set; }
    }
}
