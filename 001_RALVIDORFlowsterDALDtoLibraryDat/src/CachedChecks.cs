namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class CachedChecks
    {
        public int Id { get; set; }
        public byte[] CachedCats { get; set; }
        public int? UserId { get; set; }
    }
}
