namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScriptGroupMapping
    {
        public int Id { get; set; }
        public int IdGr { get; set; }
        public int IdScript { get; set; }

        public Group Group { get; set; }
        public Script Script { get; set; }
    }
}
