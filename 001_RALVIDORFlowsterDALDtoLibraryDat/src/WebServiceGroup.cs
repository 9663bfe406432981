namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WebServiceGroup
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdWebService { get; set; }

        public Group Group { get; set; }
        public WebService WebService { get; set; }
    }
}
