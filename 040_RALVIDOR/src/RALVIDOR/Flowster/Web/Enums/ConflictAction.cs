namespace RALVIDOR.Flowster.Web.Models.Staging
{
    /// <summary>
    /// What a staging copy does with an item that already exists on the target (BaseModel.Action holds its name).
    /// </summary>
    public enum ConflictAction
    {
        Skip,
        Add,
        Overwrite
    }
}
