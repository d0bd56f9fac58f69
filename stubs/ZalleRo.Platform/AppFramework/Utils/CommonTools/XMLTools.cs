// Stand-in for the framework's XML helpers.
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Schema;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public static class XMLTools
	{
		/// <summary>The text with the XML special characters escaped.</summary>
		public static string ReplaceXMLEscapeCharacters(string text)
		{
			return text == null ? null : SecurityElement.Escape(text);
		}

		/// <summary>Validates the XML document against the schema file; throws XmlSchemaValidationException when it does not conform.</summary>
		public static void ValidateXML(Stream xml, string schemaFile)
		{
			XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
			using (XmlReader schemaReader = XmlReader.Create(schemaFile))
				settings.Schemas.Add(null, schemaReader);
			settings.ValidationEventHandler += (s, e) => { throw new XmlSchemaValidationException(e.Message, e.Exception); };
			using (XmlReader reader = XmlReader.Create(xml, settings))
			{
				while (reader.Read())
				{
				}
			}
		}
	}
}
