namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class LoggingView
    {
        public int Id { get; set; }
        public int Permission { get; set; }
        public string LoggingLevels { get; set; }
        public int TimestampId { get; set; }
        public string ParametersData { get; set; }
    }
}
