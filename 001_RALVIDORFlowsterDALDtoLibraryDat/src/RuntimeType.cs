using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RuntimeType
    {
        public RuntimeType()
        {
            RuntimeBinding = new HashSet<RuntimeBinding>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public ICollection<RuntimeBinding> RuntimeBinding { get; set; }
    }
}
