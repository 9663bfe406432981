/*
 * Data record holding a test-mode flag and a source string for one workflow timestamp id, with no
 * object references.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfTestMode
    {
        public int Id { get; set; }
        public int IdWfTimestamp { get; set; }
        public bool TestModeEnabled { get; set; }
        public string Source { get; set; }
    }
}
