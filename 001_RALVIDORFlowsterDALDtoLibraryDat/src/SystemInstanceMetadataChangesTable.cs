namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemInstanceMetadataChangesTable
    {
        public long SurrogateInstanceId { get; set; }
        public long ChangeTime { get; set; }
        public byte[] Change { get; set; }
        public byte EncodingOption { get; set; }
    }
}
