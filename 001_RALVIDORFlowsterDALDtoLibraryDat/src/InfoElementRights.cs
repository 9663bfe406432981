namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class InfoElementRights
    {
        public int Id { get; set; }
        public int InfoElementId { get; set; }
        public int? GroupId { get; set; }
        public int? GroupChildId { get; set; }

        public Group Group { get; set; }
        public GroupChild GroupChild { get; set; }
    }
}
