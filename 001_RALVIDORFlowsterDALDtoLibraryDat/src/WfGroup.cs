namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfGroup
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdWfTimestamp { get; set; }

        public Group Group { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
