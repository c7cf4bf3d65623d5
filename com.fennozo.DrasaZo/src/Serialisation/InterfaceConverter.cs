/*
 * Newtonsoft converter that lets an interface-typed member be deserialized as the concrete class
 * T. CanConvert accepts only interfaces that T implements. ReadJson builds a new T and fills it
 * from the current JSON value.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.fennozo.DrasaZo.Serialisation
{
    public class InterfaceConverter<T> : JsonConverter where T : class, new()
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsInterface && objectType.IsAssignableFrom(typeof(T));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            T target = new T();
            // Loading the value into a JToken and reading it back through a fresh reader means
            // Populate consumes exactly that value and no more.
            JsonReader jReader = JToken.ReadFrom(reader).CreateReader();
            serializer.Populate(jReader, target);
            return target;
        }

        // Writing uses default serialization; the converter would otherwise be chosen again for
        // the value and recurse without end.
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
