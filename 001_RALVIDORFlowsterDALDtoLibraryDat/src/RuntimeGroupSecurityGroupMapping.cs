namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RuntimeGroupSecurityGroupMapping
    {
        public int Id { get; set; }
        public int IdRuntimeGroup { get; set; }
        public int IdSecurityGroup { get; set; }

        public RuntimeGroup RuntimeGroup { get; set; }
        public Group SecurityGroup { get; set; }
    }
}
