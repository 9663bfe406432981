namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class OptionConfigurationUserGroup
    {
        public int Id { get; set; }
        public int OptionConfigurationId { get; set; }
        public int? UserId { get; set; }
        public int? GroupId { get; set; }
    }
}
