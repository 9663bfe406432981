using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class VirtualParametersLog
    {
        public int Id { get; set; }
        public string DisplayValue { get; set; }
        public int IdWf { get; set; }
        public string Name { get; set; }
        public bool? Type { get; set; }
        public string Value { get; set; }
        public string WfGuid { get; set; }
        public bool? IsInitialValue { get; set; }
    }
}
