/*
 * Compresses the workflow instance store's serialized property bags and values with GZip at the
 * fastest level, and decompresses them on read. Each base DefaultObjectSerializer call is wrapped
 * in a GZipStream around the given stream. The true leaveOpen argument keeps the caller's stream
 * open once the GZipStream is disposed.
 */
namespace RALVIDOR.Flowster.ExecutionAgent.Classes {
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.DurableInstancing;
    using System.Xml.Linq;

    internal sealed class GZipObjectSerializer : DefaultObjectSerializer {

        public override Dictionary<XName, InstanceValue> DeserializePropertyBag(Stream stream) {
            using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress, true)) {
                return base.DeserializePropertyBag(gzipStream);
            }
        }

        protected override object DeserializeValue(Stream stream) {
            using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress, true)) {
               return base.DeserializeValue(gzipStream);
            }
        }

        protected override void SerializePropertyBag(Stream stream, Dictionary<XName, object> propertyBag) {
            // Disposing the GZipStream at the end of the using block flushes the compressed data
            // before the method returns.
            using (var gzipStream = new GZipStream(stream, CompressionLevel.Fastest, true)) {
                base.SerializePropertyBag(gzipStream, propertyBag);
            }
        }

        protected override void SerializeValue(Stream stream, object value) {
            using (var gzipStream = new GZipStream(stream, CompressionLevel.Fastest, true)) {
                base.SerializeValue(gzipStream, value);
            }
        }
    }
}
