/*
 * Converts a viDefinitions to and from XML by reflection. Each object in the message tree becomes
 * an element named after its runtime type, with its string-convertible writable properties stored
 * as attributes. On load, the element name is looked up as a type in the assembly. The 997
 * definition's indexed ISA and GS values are stored as numbered attributes, each with a matching
 * Reuse flag, and each script is stored as a Script element holding its code as text. Load and
 * Save mirror each other, so element and attribute names must match in both.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace etc.validation
{
	/// <summary>
	/// Reads and writes a schema (.xva) as XML: the message tree with every rule and Changed
	/// flag, the 997 definition and the scripts.
	/// </summary>
	public class viDefinitionsFile
	{
		public static viDefinitions Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// The root must be named Schema and have a viMessageDef child element; the indexer
			// returns the first child with that name, and null if there is none.
			XmlElement message = doc.DocumentElement.Name == "Schema" ? doc.DocumentElement["viMessageDef"] : null;
			if( message == null )
				throw new Exception("The file " + file + " is not a validation schema.");

			viDefinitions defs = new viDefinitions();
			defs.Message = (viMessageDef)ReadObject(message);
			// X12997Def is optional. When it is absent, the 997 definition keeps whatever values
			// the message object holds after ReadObject.
			XmlElement def997 = doc.DocumentElement["X12997Def"];
			if( def997 != null )
			{
				// The 997 definition belongs to the message object that was just read, so this
				// step must come after ReadObject.
				vi997Def def = defs.Message.X12997Def;
				for( int i=0; i < 16; i++ )
				{
					// For i = 0 the names are "ISA01" and "ISA01Reuse". A missing attribute reads
					// as empty. A flag counts as set only for exactly "True", which is what
					// bool.ToString writes when saving.
					def.SetISAValue(i, def997.GetAttribute("ISA" + (i+1).ToString("00")));
					def.SetISADefault(i, def997.GetAttribute("ISA" + (i+1).ToString("00") + "Reuse") == "True");
				}
				for( int i=0; i < 8; i++ )
				{
					def.SetGSValue(i, def997.GetAttribute("GS" + (i+1).ToString("00")));
					def.SetGSDefault(i, def997.GetAttribute("GS" + (i+1).ToString("00") + "Reuse") == "True");
				}
				// Runs after the indexed values and fills the definition's other
				// string-convertible properties from attributes of the same element.
				ReadProperties(def997, def);
			}
			// The XPath is relative to the Schema root, so only Script elements directly under its
			// Scripts child are read.
			foreach( XmlElement script in doc.DocumentElement.SelectNodes("Scripts/Script") )
				defs.Scripts.Add(new viScript(script.GetAttribute("Name"), script.InnerText));
			return defs;
		}

		public static void Save(string file, viDefinitions defs)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Schema"));
			// Makes the message element the first child of Schema, which is where Load looks for
			// it.
			WriteObject(root, defs.Message);

			vi997Def def = defs.Message.X12997Def;
			XmlElement def997 = (XmlElement)root.AppendChild(doc.CreateElement("X12997Def"));
			for( int i=0; i < 16; i++ )
			{
				def997.SetAttribute("ISA" + (i+1).ToString("00"), def.GetISAValue(i));
				def997.SetAttribute("ISA" + (i+1).ToString("00") + "Reuse", def.GetISADefault(i).ToString());
			}
			for( int i=0; i < 8; i++ )
			{
				def997.SetAttribute("GS" + (i+1).ToString("00"), def.GetGSValue(i));
				def997.SetAttribute("GS" + (i+1).ToString("00") + "Reuse", def.GetGSDefault(i).ToString());
			}
			WriteProperties(def997, def);

			XmlElement scripts = (XmlElement)root.AppendChild(doc.CreateElement("Scripts"));
			foreach( viScript script in defs.Scripts )
			{
				XmlElement item = (XmlElement)scripts.AppendChild(doc.CreateElement("Script"));
				item.SetAttribute("Name", script.Name);
				// InnerText escapes markup characters, so script code comes back unchanged on
				// load.
				item.InnerText = script.Code;
			}
			doc.Save(file);
		}

		private static viObjectDef ReadObject(XmlElement node)
		{
			// The element name is resolved inside the assembly of viObjectDef under
			// etc.validation, so "viSegmentDef" becomes etc.validation.viSegmentDef. Only concrete
			// subclasses of viObjectDef are created; anything else throws.
			Type type = typeof(viObjectDef).Assembly.GetType("etc.validation." + node.Name);
			if( type == null || !type.IsSubclassOf(typeof(viObjectDef)) || type.IsAbstract )
				throw new Exception("Unknown schema item " + node.Name + ".");
			viObjectDef obj = (viObjectDef)Activator.CreateInstance(type);
			ReadProperties(node, obj);
			// Child elements become children in document order, recursively. Text, whitespace and
			// comment nodes are skipped.
			foreach( XmlNode child in node.ChildNodes )
			{
				if( child is XmlElement )
					obj.Children.Add(ReadObject((XmlElement)child));
			}
			// Set after the properties and children have been read, so the value stored in the
			// file is the one that remains.
			obj.Changed = node.GetAttribute("Changed") == "True";
			return obj;
		}

		private static void WriteObject(XmlElement parent, viObjectDef obj)
		{
			// The runtime type name is written as the element name so that ReadObject can resolve
			// it back.
			XmlElement node = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(obj.GetType().Name));
			WriteProperties(node, obj);
			foreach( viObjectDef child in obj )
				WriteObject(node, child);
		}

		/// <summary>
		/// The object's public, writable properties that convert to and from a string.
		/// </summary>
		private static PropertyDescriptorCollection Properties(object obj)
		{
			PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
			foreach( PropertyDescriptor prop in TypeDescriptor.GetProperties(obj) )
			{
				// Read-only properties and properties that cannot be converted from a string are
				// skipped on both save and load, so they are never stored.
				if( !prop.IsReadOnly && prop.Converter.CanConvertFrom(typeof(string)) )
					props.Add(prop);
			}
			return props;
		}

		private static void ReadProperties(XmlElement node, object obj)
		{
			foreach( PropertyDescriptor prop in Properties(obj) )
			{
				// A file without a given attribute leaves that property at the value the
				// constructor gave it.
				if( node.HasAttribute(prop.Name) )
					prop.SetValue(obj, prop.Converter.ConvertFromInvariantString(node.GetAttribute(prop.Name)));
			}
		}

		private static void WriteProperties(XmlElement node, object obj)
		{
			foreach( PropertyDescriptor prop in Properties(obj) )
				node.SetAttribute(prop.Name, prop.Converter.ConvertToInvariantString(prop.GetValue(obj)));
		}
	}
}
