namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvAttributeTimestampMapping
    {
        public int Id { get; set; }
        public int AttributeId { get; set; }
        public int TimestampId { get; set; }
        public int VariableId { get; set; }
    }
}
