namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterSsh
    {
        public int Id { get; set; }
        public string Certificate { get; set; }
        public string Host { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWfParameter { get; set; }
        public string Machine { get; set; }
        public string Passphrase { get; set; }
        public string Password { get; set; }
        public int? Port { get; set; }
        public string Script { get; set; }
        public string UserCert { get; set; }
        public string Username { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
