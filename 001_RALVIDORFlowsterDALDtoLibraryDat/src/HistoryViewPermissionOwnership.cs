namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class HistoryViewPermissionOwnership
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdPermission { get; set; }
        public int IdGroupChildOwner { get; set; }
    }
}
