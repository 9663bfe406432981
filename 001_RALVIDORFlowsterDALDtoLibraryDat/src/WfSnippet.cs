/*
 * Link record pairing a timestamp id with a snippet id, holding only integer keys and no object
 * references.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfSnippet
    {
        public int Id { get; set; }
        public int IdTimestamp { get; set; }
        public int IdSnippet { get; set; }
    }
}
