namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class AppSetting
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
