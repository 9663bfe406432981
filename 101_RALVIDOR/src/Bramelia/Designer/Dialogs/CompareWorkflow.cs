namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>One row of the workflow comparison grid: a field, its value, and whether it differs
    /// from the other timestamp's.</summary>
    public class CompareWorkflow
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public bool Changed { get; set; }
    }
}
