namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class AgentSetting
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public int IdAgent { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public Agent Agent { get; set; }
    }
}
