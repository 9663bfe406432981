namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// Value a designer stores to test a parameter dependency (WfParameterTestValue row).
    /// </summary>
    public class ParameterTestValueDto
    {
        public int Id { get; set; }
        public int DependencyId { get; set; }
        public int WfId { get; set; }
        public string TestValue { get; set; }
    }
}
