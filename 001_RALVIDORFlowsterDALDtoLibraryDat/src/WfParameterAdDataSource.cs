namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterAdDataSource
    {
        public int Id { get; set; }
        public string AdobjectType { get; set; }
        public string Filter { get; set; }
        public int IdControlType { get; set; }
        public int IdDataSourceType { get; set; }
        public int? IdWfParameter { get; set; }
        public bool? IsDefault { get; set; }
        public string Ldap { get; set; }
        public string LdapDisplayName { get; set; }

        public CustomControlType CustomControlType { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public WfParameter WfParameter { get; set; }
    }
}
