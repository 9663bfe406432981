namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvFolderGroupMapping
    {
        public int Id { get; set; }
        public int IdFolder { get; set; }
        public int IdGrp { get; set; }

        public GvFolder GvFolder { get; set; }
    }
}
