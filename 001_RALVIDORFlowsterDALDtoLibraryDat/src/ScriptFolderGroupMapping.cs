namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScriptFolderGroupMapping
    {
        public int Id { get; set; }
        public int IdFolder { get; set; }
        public int IdGr { get; set; }

        public ScriptFolder ScriptFolder { get; set; }
        public Group Group { get; set; }
    }
}
