namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvAttributeDataSourceMapping
    {
        public int Id { get; set; }
        public int ExternalAttributeID { get; set; }
        public int DataSourceID { get; set; }
        public int KeyID { get; set; }
        public int WorkflowId { get; set; }
        public int GvAttributeId { get; set; }
        public int GlobalVariableId { get; set; }
        public int ParameterId { get; set; }
    }
}
