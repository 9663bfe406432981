/*
 * Plain settable record of a variable's id, name and IdTimestamp value.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class JavascriptVariableDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int IdTimestamp { get; set; }
    }
}
