using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemDefinitionIdentityTable
    {
        public long SurrogateIdentityId { get; set; }
        public long? Build { get; set; }
        public Guid DefinitionIdentityAnyRevisionHash { get; set; }
        public Guid DefinitionIdentityHash { get; set; }
        public long? Major { get; set; }
        public long? Minor { get; set; }
        public string Name { get; set; }
        public string Package { get; set; }
        public long? Revision { get; set; }
    }
}
