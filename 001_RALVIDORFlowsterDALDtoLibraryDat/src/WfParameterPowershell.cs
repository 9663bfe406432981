namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterPowershell
    {
        public int Id { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWfParameter { get; set; }
        public string Password { get; set; }
        public string Script { get; set; }
        public string Servername { get; set; }
        public string Username { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
