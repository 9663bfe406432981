namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScriptsTimestampsMapping
    {
        public int Id { get; set; }
        public int ScriptId { get; set; }
        public int TimestampId { get; set; }

        public Script Script { get; set; }
        public WfTimestamp Timestamp { get; set; }
    }
}
