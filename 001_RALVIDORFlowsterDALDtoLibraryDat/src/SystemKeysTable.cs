using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemKeysTable
    {
        public Guid Id { get; set; }
        public byte? EncodingOption { get; set; }
        public bool? IsAssociated { get; set; }
        public byte[] Properties { get; set; }
        public long? SurrogateInstanceId { get; set; }
        public long SurrogateKeyId { get; set; }
    }
}
