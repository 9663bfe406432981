namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DashboardGadgetConfiguration
    {
        public int Id { get; set; }
        public int GadgetId { get; set; }
        public byte[] Image { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
