using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemSqlWorkflowInstanceStoreVersionTable
    {
        public long Major { get; set; }
        public long Minor { get; set; }
        public long Build { get; set; }
        public long Revision { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
