namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvAttribute
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public int IdGvVariable { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }

        public GvVariable GvVariable { get; set; }
    }
}
