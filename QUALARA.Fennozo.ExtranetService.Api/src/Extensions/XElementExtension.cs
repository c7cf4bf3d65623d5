/*
 * Serializes an object with XmlSerializer into a memory stream, reads the stream back as an
 * XDocument and returns that document's root element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Extensions
{
	internal static partial class XElementExtension
	{
		/// <summary>Convert an object to an XML fragment.</summary>
		public static XElement ToXElement<T>(this T obj)
		{
			using (var stream = new System.IO.MemoryStream())
			{
				var serialiserNamespaces = new XmlSerializerNamespaces();
				// Mapping an empty prefix to an empty namespace stops the serializer from writing
				// xsi and xsd declarations.
				serialiserNamespaces.Add("", "");
				new XmlSerializer(typeof(T)).Serialize(stream, obj, serialiserNamespaces);

				// Rewind first, or XDocument.Load would start reading at the end of the written
				// data.
				stream.Position = 0;

				var doc = XDocument.Load(stream);
				var element = doc.Elements().First();

				return element;
			}
		}
	}
}
