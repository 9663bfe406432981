namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes
{
    /// <summary>
    /// The RCS message the configuration dialog writes (as encrypted JSON) and SendRcs sends:
    /// MessageType "simple" or "rich" (with Media), recipient, text, sender and delay.
    /// </summary>
    public class RcsConfiguration
    {
        public string MessageType { get; set; }

        public string To { get; set; }

        public string Text { get; set; }

        public string From { get; set; }

        public string Media { get; set; }

        public string Delay { get; set; }
    }
}
