namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WebServiceUser
    {
        public int Id { get; set; }
        public int IdGroupChild { get; set; }
        public int IdWebService { get; set; }

        public GroupChild GroupChild { get; set; }
        public WebService WebService { get; set; }
    }
}
