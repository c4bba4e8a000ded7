using UnityEngine;
using System.Globalization;
using System.Xml;

public class XMLUtils {

	/// <summary>
	/// Writes an element of that name with x, y and z attributes, in the invariant culture.
	/// </summary>
	public static void writeVector3(XmlWriter writer, Vector3 vector, string name) {
		writer.WriteStartElement(name);
		writer.WriteAttributeString("x", vector.x.ToString(CultureInfo.InvariantCulture));
		writer.WriteAttributeString("y", vector.y.ToString(CultureInfo.InvariantCulture));
		writer.WriteAttributeString("z", vector.z.ToString(CultureInfo.InvariantCulture));
		writer.WriteEndElement();
	}
}
