namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScheduleParameters
    {
        public int Id { get; set; }
        public string DisplayValue { get; set; }
        public int IdScheduled { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public bool? IsVirtual { get; set; }
    }
}
