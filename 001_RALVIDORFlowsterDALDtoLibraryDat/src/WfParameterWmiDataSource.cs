namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterWmiDataSource
    {
        public int Id { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWorkflowParameter { get; set; }
        public string Machine { get; set; }
        public string Password { get; set; }
        public string Query { get; set; }
        public string Username { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
