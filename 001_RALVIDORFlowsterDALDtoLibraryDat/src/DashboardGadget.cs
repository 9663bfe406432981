namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DashboardGadget
    {
        public int Id { get; set; }
        public int Col { get; set; }
        public bool IsConfigured { get; set; }
        public int Row { get; set; }
        public int SizeX { get; set; }
        public int SizeY { get; set; }
        public int Type { get; set; }
    }
}
