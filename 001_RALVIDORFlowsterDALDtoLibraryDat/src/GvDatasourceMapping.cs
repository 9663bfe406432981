namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvDatasourceMapping
    {
        public int Id { get; set; }
        public int GlobalVariableId { get; set; }
        public int WfParameterId { get; set; }
        public int WfTimestampId { get; set; }

        public GvVariable GlobalVariable { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
