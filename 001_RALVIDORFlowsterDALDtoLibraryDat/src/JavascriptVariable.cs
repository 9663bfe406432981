namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class JavascriptVariable
    {
        public int Id { get; set; }
        public int IdTimestamp { get; set; }
        public string Name { get; set; }
    }
}
