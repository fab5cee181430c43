using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DesktopDockUI.Helpers
{
	public class ObjectSerializer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectSerializer()
		{
		}

		/// <summary>
		/// Serialize an object to a file
		/// </summary>
		/// <param name="obj">Object to serialize</param>
		/// <param name="path">Path to the file you wish to serialize to</param>
		public static void Serialize(object obj, string path)
		{
			using( TextWriter textWriter = new StreamWriter(path))
			{
				XmlSerializer serializer = new XmlSerializer(obj.GetType());
				serializer.Serialize(textWriter, obj);
			}
		}

		/// <summary>
		/// Serializes an object to XML
		/// </summary>
		/// <param name="obj">Object to serialize</param>
		public static string Serialize(object obj)
		{
			return SeralizeToString(obj);
		}

		/// <summary>
		/// Converts an Object to a XML string
		/// </summary>
		/// <param name="obj">Object to serialize</param>
		/// <returns></returns>
		public static string SeralizeToString(object obj)
		{
			string xml = null;
			MemoryStream memoryStream = new MemoryStream();
			XmlSerializer serializer = new XmlSerializer(obj.GetType());
			// XmlTextWriter with UTF8 writes a byte order mark, which GetString keeps, so the
			// returned string can start with a non-markup character; DeserializeFromString strips
			// anything before the first '<' for this reason.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
			serializer.Serialize(xmlTextWriter, obj);
			// The writer is not flushed or disposed before reading the buffer, so output still
			// held in the writer is not guaranteed to be in the stream.
			memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
			xml = new System.Text.UTF8Encoding().GetString(memoryStream.ToArray());
			return xml;
		}

		/// <summary>
		/// Deserialize xml from a file
		/// </summary>
		/// <param name="type">Type of object to deserialize</param>
		/// <param name="path">Path of the file to deserialize</param>
		/// <returns></returns>
		public static object Deserialize(Type type, string path)
		{
			// A missing file yields null rather than an exception; callers must handle null.
			if (!File.Exists(path)) return null;
			XmlDocument xmlDoc = new XmlDocument();
			// Setting XmlResolver to null stops the document from fetching external entities or
			// DTDs while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(path);
			return Deserialize(type, xmlDoc);
		}

		/// <summary>
		/// Deserialize XML from an xml doc
		/// </summary>
		/// <param name="type">Type of object to deserialize</param>
		/// <param name="xmlDoc">XML Doc to deserialize</param>
		/// <returns></returns>
		public static object Deserialize(Type type, XmlDocument xmlDoc)
		{
			object obj = null;
			// Reads from the root element, so an empty document with no root gives a null element
			// here.
			using (XmlNodeReader nodeReader = new XmlNodeReader(xmlDoc.DocumentElement))
			{
				XmlSerializer serializer = new XmlSerializer(type);
				obj = serializer.Deserialize(nodeReader);
			}
			return obj;
		}

		/// <summary>
		/// Deserializes an object of type a from xml string
		/// </summary>
		/// <param name="type"></param>
		/// <param name="xml"></param>
		/// <returns></returns>
		public static object DeserializeFromString(Type type, string xml)
		{
			// Skips any leading characters such as a byte order mark. If no '<' is present IndexOf
			// returns -1 and the text is passed on unchanged, so LoadXml throws.
			int startIndex = xml.IndexOf("<");
			if (startIndex > 0)
				xml = xml.Substring(startIndex);
			
			object value;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xml);
			using (XmlNodeReader nodeReader = new XmlNodeReader(xmlDoc.DocumentElement))
			{
				XmlSerializer serializer = new XmlSerializer(type);
				value = serializer.Deserialize(nodeReader);
			}
			
			return value;
		}


		/// <summary>
		/// Deserializes an object from a stream
		/// </summary>
		/// <param name="type">The type to deserialize the object to</param>
		/// <param name="stream">The input stream that is read and deserialized into an object</param>
		/// <returns>Returns an object deserialized from the input stream</returns>
		public static object Deserialize(Type type, Stream stream)
		{
			// Unlike the file and string overloads, this reads the stream directly without an
			// XmlDocument whose resolver is cleared.
			var serializer = new XmlSerializer(type);
			return serializer.Deserialize(stream);
		}

	}
}
