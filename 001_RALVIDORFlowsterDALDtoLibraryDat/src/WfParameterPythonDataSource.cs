namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterPythonDataSource
    {
        public int Id { get; set; }
        public int? IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int IdWorkflowParameter { get; set; }
        public string Code { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
    }
}
