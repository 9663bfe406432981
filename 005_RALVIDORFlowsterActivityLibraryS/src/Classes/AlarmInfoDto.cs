namespace RALVIDOR.Flowster.ActivityLibrary.StillerAlarm.Classes
{
    /// <summary>The body the Stille Alarm customer API takes to trigger or clear an alarm.</summary>
    public class AlarmInfoDto
    {
        public int AlarmdefinitionId { get; set; }

        public string DeviceName { get; set; }

        public string Username { get; set; }
    }
}
