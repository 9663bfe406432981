namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvGroupMapping
    {
        public int Id { get; set; }
        public int IdGrp { get; set; }
        public int IdGv { get; set; }

        public GvVariable GvVariable { get; set; }
    }
}
