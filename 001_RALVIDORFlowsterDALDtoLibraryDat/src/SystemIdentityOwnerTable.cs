namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemIdentityOwnerTable
    {
        public long SurrogateLockOwnerId { get; set; }
        public long SurrogateIdentityId { get; set; }
    }
}
