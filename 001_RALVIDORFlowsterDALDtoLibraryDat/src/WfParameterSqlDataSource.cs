namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterSqlDataSource
    {
        public int Id { get; set; }
        public string Command { get; set; }
        public string ConnectionString { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWorkflowParameter { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
