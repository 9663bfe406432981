namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterTestValue
    {
        public int Id { get; set; }
        public int IdDependency { get; set; }
        public int IdWf { get; set; }
        public string TestValue { get; set; }

        public WfParameter WfParameter { get; set; }
    }
}
