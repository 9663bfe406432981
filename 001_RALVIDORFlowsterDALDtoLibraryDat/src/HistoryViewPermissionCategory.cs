using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class HistoryViewPermissionCategory
    {
        public int Id { get; set; }
        public int ActivityType { get; set; }
        public int Category { get; set; }
        public int IdPermission { get; set; }
        public int IdCategory { get; set; }
    }
}
