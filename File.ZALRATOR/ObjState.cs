/*
 * Stores one animation state with change notification and writes it as a self-closing "state"
 * element in which every value is an attribute. ReadXML gives ZALRATORFile.ReadElement only an
 * attribute callback and passes null for child elements.
 */
using System;
using System.Xml;

namespace File.ZALRATOR {
	/// <summary>
	/// One state of an animation: the model frame shown for Tics sixtieths of a second (a negative
	/// value holds it), then the state NextState of the animation NextAnimation, both indexes.
	/// </summary>
	public class ObjState : BindableBase {
		private string name;
		public string Name { get { return name; } set { SetProperty(ref name, value); } }
		private int frame;
		public int Frame { get { return frame; } set { SetProperty(ref frame, value); } }
		private int tics;
		public int Tics { get { return tics; } set { SetProperty(ref tics, value); } }
		private bool lerptonext;
		public bool LerpToNext { get { return lerptonext; } set { SetProperty(ref lerptonext, value); } }
		private int nextanimation;
		public int NextAnimation { get { return nextanimation; } set { SetProperty(ref nextanimation, value); } }
		private int nextstate;
		public int NextState { get { return nextstate; } set { SetProperty(ref nextstate, value); } }
		private string luascript;
		public string LuaScript { get { return luascript; } set { SetProperty(ref luascript, value); } }
		private bool luaconstant;
		public bool LuaConstant { get { return luaconstant; } set { SetProperty(ref luaconstant, value); } }

		public void WriteXML(XmlWriter writer) {
			writer.WriteStartElement("state");
			writer.WriteAttributeString("name", name);
			writer.WriteAttributeString("frame", frame.ToString());
			writer.WriteAttributeString("tics", tics.ToString());
			// Booleans are written as "True" or "False" and read back with Boolean.Parse.
			writer.WriteAttributeString("lerptonext", lerptonext.ToString());
			writer.WriteAttributeString("nextanimation", nextanimation.ToString());
			writer.WriteAttributeString("nextstate", nextstate.ToString());
			// A null or empty script writes no attribute. On reading, a missing attribute leaves
			// luascript untouched, so an empty script comes back as null on a fresh ObjState.
			if (!string.IsNullOrEmpty(luascript)) {
				writer.WriteAttributeString("luascript", luascript);
			}
			writer.WriteAttributeString("luaconstant", luaconstant.ToString());
			writer.WriteEndElement();
		}

		public void ReadXML(XmlReader reader) {
			ZALRATORFile.ReadElement(reader, "ObjState.ReadXML()", (attr, value) => {
				switch (attr) {
					case "NAME": name = value; break;
					// Numbers use the current culture in both directions. A malformed value throws
					// rather than returning false.
					case "FRAME": frame = Int32.Parse(value); break;
					case "TICS": tics = Int32.Parse(value); break;
					case "LERPTONEXT": lerptonext = Boolean.Parse(value); break;
					case "NEXTANIMATION": nextanimation = Int32.Parse(value); break;
					case "NEXTSTATE": nextstate = Int32.Parse(value); break;
					case "LUASCRIPT": luascript = value; break;
					case "LUACONSTANT": luaconstant = Boolean.Parse(value); break;
					default: return false;
				}
				return true;
			}, null);
		}
		/// <summary>
		/// Shows a state by its Name, which may be null for an unnamed state.
		/// </summary>
		public override string ToString() { return Name; }
	}
}
