using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class HistoryViewPermission
    {
        public HistoryViewPermission()
        {
            HistoryViewPermissionMapping = new HashSet<HistoryViewPermissionMapping>();
            HistoryViewPermissionOwnership = new HashSet<HistoryViewPermissionOwnership>();
            HistoryViewPermissionWorkflow = new HashSet<HistoryViewPermissionWorkflow>();
            HistoryViewPermissionCategory = new HashSet<HistoryViewPermissionCategory>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public ICollection<HistoryViewPermissionMapping> HistoryViewPermissionMapping { get; set; }
        public ICollection<HistoryViewPermissionOwnership> HistoryViewPermissionOwnership { get; set; }
        public ICollection<HistoryViewPermissionWorkflow> HistoryViewPermissionWorkflow { get; set; }
        public ICollection<HistoryViewPermissionCategory> HistoryViewPermissionCategory { get; set; }
    }
}
