using System.IO;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Deep copies of service data contracts, made by writing the object with the data contract
    /// serializer and reading it back; shared references inside the object stay shared in the copy.
    /// </summary>
    internal static class ObjectCopier
    {
        public static T CloneObject<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var serializer = new DataContractSerializer(typeof(T), new DataContractSerializerSettings { PreserveObjectReferences = true });
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
