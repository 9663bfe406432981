/*
 * Reads a JSON object into a three-item Tuple by taking each item from a configurable property
 * name, which defaults to Item1, Item2 and Item3. Writing is left to the serializer's normal
 * handling.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    public class TupleConverter<T, U, V> : JsonConverter
    {
        private string _item1Name = "Item1";
        private string _item2Name = "Item2";
        private string _item3Name = "Item3";

        /// <summary>
        /// Lets the JSON names differ from the tuple's Item names; for example, ("id","name","age")
        /// reads {"id":1} into Item1.
        /// </summary>
        public TupleConverter(string item1, string item2, string item3)
        {
            _item1Name = item1;
            _item2Name = item2;
            _item3Name = item3;
        }

        public TupleConverter()
        { }

        public override bool CanConvert(Type objectType) => typeof(Tuple<T, U, V>) == objectType;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;

            var jObject = JObject.Load(reader);
            // A missing property is replaced by an empty string token before conversion, so for a
            // string item it yields "".
            var target = new Tuple<T, U, V> (
                (jObject[_item1Name] ?? "").ToObject<T>(),
                (jObject[_item2Name] ?? "").ToObject<U>(),
                (jObject[_item3Name] ?? "").ToObject<V>());

            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }

}
