/*
 * Link record joining a group child to a workflow timestamp, holding each side as both an integer
 * id and an object reference.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfUser
    {
        public int Id { get; set; }
        public int IdWfTimestamp { get; set; }
        public int IdGroupChild { get; set; }

        public GroupChild GroupChild { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
