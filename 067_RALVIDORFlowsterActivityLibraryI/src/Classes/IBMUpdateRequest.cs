namespace RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Classes
{
    /// <summary>The body of a volume update: its parameters, sent as JSON.</summary>
    public class IBMUpdateRequest
    {
        public UpdateParameters parameters { get; set; }
    }

    /// <summary>The volume's name and its new hard, soft and snapshot sizes, as decimal strings.</summary>
    public class UpdateParameters
    {
        public string name { get; set; }
        public string hard_size { get; set; }
        public string soft_size { get; set; }
        public string snap_size { get; set; }
    }
}
