namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class CertificateStore
    {
        public int Id { get; set; }
        public string CertName { get; set; }
        public string CertPassword { get; set; }
        public byte[] CertContent { get; set; }
    }
}
