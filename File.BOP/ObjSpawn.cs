using System.Collections.Generic;
using System.Xml;

namespace File.BOP {
	/// <summary>
	/// One object placement of a level. It is written as one "objspawn" element whose attributes
	/// carry the legacy CFG keys (x, upx, anglex, ...) and whose "var" and "tag" children carry the
	/// lists. Numbers go through XmlConvert, so they are culture-free and floats survive exactly.
	/// </summary>
	public class ObjSpawn {
		public int MapNum { get; set; }
		/// <summary>
		/// Position, Up and Angle are allocated here, since readers fill them element by element.
		/// Up and Angle start perpendicular: an all-zero pair gives no object matrix.
		/// </summary>
		public float[] Position { get; set; } = new float[3];
		public float[] Up { get; set; } = new float[] { 0f, 1f, 0f };
		public float[] Angle { get; set; } = new float[] { 0f, 0f, 1f };
		public string Filename { get; set; }
		public float Radius { get; set; }
		/// <summary>
		/// 0 (invisible) to 1 (opaque).
		/// </summary>
		public float Alpha { get; set; } = 1f;
		public int AddFlags { get; set; }
		public List<ObjSpawnVar> Vars { get; set; } = new List<ObjSpawnVar>();
		public List<int> Tags { get; set; } = new List<int>();

		/// <summary>
		/// Writes exactly one element, so it also works in a fragment.
		/// </summary>
		public void WriteXML(XmlWriter writer) {
			writer.WriteStartElement("objspawn");
			writer.WriteAttributeString("mapnum", XmlConvert.ToString(MapNum));
			WriteVector(writer, "", Position);
			WriteVector(writer, "up", Up);
			WriteVector(writer, "angle", Angle);
			if (Filename != null) {
				writer.WriteAttributeString("filename", Filename);
			}
			writer.WriteAttributeString("radius", XmlConvert.ToString(Radius));
			writer.WriteAttributeString("alpha", XmlConvert.ToString(Alpha));
			writer.WriteAttributeString("addflags", XmlConvert.ToString(AddFlags));
			foreach (ObjSpawnVar var in Vars) {
				writer.WriteStartElement("var");
				writer.WriteAttributeString("name", var.Name);
				writer.WriteAttributeString("value", var.Value);
				writer.WriteEndElement();
			}
			foreach (int tag in Tags) {
				writer.WriteStartElement("tag");
				writer.WriteAttributeString("value", XmlConvert.ToString(tag));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private static void WriteVector(XmlWriter writer, string prefix, float[] v) {
			writer.WriteAttributeString(prefix + "x", XmlConvert.ToString(v[0]));
			writer.WriteAttributeString(prefix + "y", XmlConvert.ToString(v[1]));
			writer.WriteAttributeString(prefix + "z", XmlConvert.ToString(v[2]));
		}

		/// <summary>
		/// Starts on the "objspawn" start tag and ends on its end tag, or stays on it when the
		/// element is empty. Unknown attributes and elements are passed over.
		/// </summary>
		public void ReadXML(XmlReader reader) {
			bool isempty = reader.IsEmptyElement;
			while (reader.MoveToNextAttribute()) {
				string value = reader.Value;
				switch (reader.Name.ToUpper()) {
					case "MAPNUM": MapNum = XmlConvert.ToInt32(value); break;
					case "X": Position[0] = XmlConvert.ToSingle(value); break;
					case "Y": Position[1] = XmlConvert.ToSingle(value); break;
					case "Z": Position[2] = XmlConvert.ToSingle(value); break;
					case "UPX": Up[0] = XmlConvert.ToSingle(value); break;
					case "UPY": Up[1] = XmlConvert.ToSingle(value); break;
					case "UPZ": Up[2] = XmlConvert.ToSingle(value); break;
					case "ANGLEX": Angle[0] = XmlConvert.ToSingle(value); break;
					case "ANGLEY": Angle[1] = XmlConvert.ToSingle(value); break;
					case "ANGLEZ": Angle[2] = XmlConvert.ToSingle(value); break;
					case "FILENAME": Filename = value; break;
					case "RADIUS": Radius = XmlConvert.ToSingle(value); break;
					case "ALPHA": Alpha = XmlConvert.ToSingle(value); break;
					case "ADDFLAGS": AddFlags = XmlConvert.ToInt32(value); break;
				}
			}
			if (isempty) {
				return;
			}

			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name.ToUpper()) {
						case "VAR": Vars.Add(new ObjSpawnVar(reader.GetAttribute("name"), reader.GetAttribute("value"))); break;
						case "TAG": Tags.Add(XmlConvert.ToInt32(reader.GetAttribute("value"))); break;
					}
				}
			}
		}
	}
}
