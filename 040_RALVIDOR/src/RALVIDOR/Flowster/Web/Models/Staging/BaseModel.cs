/*
 * Shared staging flags: requested action, conflict, completion and source, defaulting to false,
 * false and empty.
 */
namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public abstract class BaseModel
    {
        public string Action { get; set; }

        public bool Conflict { get; set; } = false;

        public bool Completed { get; set; } = false;

        public string Source { get; set; } = string.Empty;

    }
}
