namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterValue
    {
        public int Id { get; set; }
        public string DisplayValue { get; set; }
        public int? IdWfParameter { get; set; }
        public string Value { get; set; }

        public WfParameter WfParameter { get; set; }
    }
}
