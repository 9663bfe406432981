namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A new name for a workflow version (WfVersion row Id) under its display name.
    /// </summary>
    public class EditVersion
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int DisplayNameId { get; set; }
    }
}
