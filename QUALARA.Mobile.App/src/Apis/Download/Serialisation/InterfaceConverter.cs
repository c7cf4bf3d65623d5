using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace QUALARA.Mobile.App.Apis.Download.Serialisation
{
	/// <summary>
	/// Interface converter.
	/// </summary>
	public class InterfaceConverter<T> : JsonConverter where T : class, new()
	{
        /// <summary>
        /// CanConvert the specified objectType.
        /// </summary>
        /// <returns>The convert.</returns>
        /// <param name="objectType">Object type.</param>
        public override bool CanConvert(Type objectType)
		{
			// Applies only to interface types that T implements, so a property typed as the
			// interface is read into a concrete T.
			return objectType.IsInterface && objectType.IsAssignableFrom(typeof(T));
		}

        /// <summary>
        /// ReadJson the specified reader, objectType, existingValue and serializer.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="reader">Reader.</param>
        /// <param name="objectType">Object type.</param>
        /// <param name="existingValue">Existing value.</param>
        /// <param name="serializer">Serializer.</param>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Buffers the token, then populates a fresh T so that the serializer's other settings
			// and converters still apply to its members.
			var instance = new T();
			var jObject = JToken.ReadFrom(reader);
			var stringObject = jObject.CreateReader();
			serializer.Populate(stringObject, instance);
			return instance;
		}

        /// <summary>
        /// Gets a value indicating whether this converter writes JSON; writing uses default serialization.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// WriteJson the specified writer, value and serializer.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="writer">Writer.</param>
        /// <param name="value">Value.</param>
        /// <param name="serializer">Serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			serializer.Serialize(writer, value);
		}
	}
}
