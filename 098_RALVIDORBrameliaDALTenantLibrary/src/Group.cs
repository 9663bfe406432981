/*
 * Entity holding a group identifier and its domain, keyed by Id.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class Group
    {
        public int Id { get; set; }
        public string Identifier { get; set; }
        public string Domain { get; set; }
    }
}
