namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterVmwareHostPickerDataSource
    {
        public int Id { get; set; }
        public string Datacenter { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWfParameter { get; set; }
        public string Pass { get; set; }
        public int? Port { get; set; }
        public bool? Secure { get; set; }
        public string Server { get; set; }
        public string User { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
