namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// A global variable as the old GlobalVariables routes return it (type by name).
    /// </summary>
    public class CVariableDeprecated
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string FolderName { get; set; }
    }
}
