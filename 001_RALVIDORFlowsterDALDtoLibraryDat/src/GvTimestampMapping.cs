namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvTimestampMapping
    {
        public int Id { get; set; }
        public int IdGlobalVariable { get; set; }
        public int IdWfTimestamp { get; set; }

        public GvVariable GlobalVariable { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
