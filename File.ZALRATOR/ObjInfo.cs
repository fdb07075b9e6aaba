/*
 * Holds one object definition for a bindable editor and writes it as an "objinfo" element. Scalar
 * settings become attributes, followed by optional "animations", "customvars" and character
 * children. Every property setter goes through SetProperty so bound views see changes, while
 * ReadXML assigns the fields directly and raises no change notices during a load. Sprite is
 * computed from FileName, and NumSprites can be recomputed from the animation states with
 * UpdateNumSprites. Reading is driven by ZALRATORFile.ReadElement, which gets one callback for
 * attributes and one for child elements; each returns false for names it does not handle.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace File.ZALRATOR {
	/// <summary>
	/// One object type: the map number that places it, its model or sprite file, its size and
	/// spawn values, the behaviour flags, its animations, custom variables and, for characters,
	/// costumes. It serialises as an "objinfo" element.
	/// </summary>
	public class ObjInfo : BindableBase {
		private string name;
		public string Name { get { return name; } set { SetProperty(ref name, value); } }
		private int mapnum;
		public int MapNum { get { return mapnum; } set { SetProperty(ref mapnum, value); } }
		/// <summary>
		/// A model in the package's models folder, or a sprite frame pattern such as
		/// "object%02d.buz" in its textures folder.
		/// </summary>
		private string filename = "";
		public string FileName {
			get { return filename; }
			set {
				// SetProperty reports whether the value changed. Only then is a change for Sprite
				// raised as well, since Sprite is computed from the file name and has no setter.
				if (SetProperty(ref filename, value)) {
					OnPropertyChanged("Sprite");
				}
			}
		}
		public bool Sprite {
			// The test ignores case, so "Tree.BUZ" counts as a sprite. A null file name does not.
			get { return filename != null && filename.EndsWith(".buz", StringComparison.OrdinalIgnoreCase); }
		}
		private int numsprites;
		public int NumSprites { get { return numsprites; } set { SetProperty(ref numsprites, value); } }
		private float sprscale = 1.0f;
		public float SprScale { get { return sprscale; } set { SetProperty(ref sprscale, value); } }
		private float sproffset;
		public float SprOffset { get { return sproffset; } set { SetProperty(ref sproffset, value); } }
		private float radius;
		public float Radius { get { return radius; } set { SetProperty(ref radius, value); } }
		private float height;
		public float Height { get { return height; } set { SetProperty(ref height, value); } }
		private float speed;
		public float Speed { get { return speed; } set { SetProperty(ref speed, value); } }
		private int starthealth;
		public int StartHealth { get { return starthealth; } set { SetProperty(ref starthealth, value); } }
		private float alpha = 1.0f;
		public float Alpha { get { return alpha; } set { SetProperty(ref alpha, value); } }
		private bool shadow;
		public bool Shadow { get { return shadow; } set { SetProperty(ref shadow, value); } }

		/// <summary>
		/// The flag bits; bits that no check box shows are kept as they are.
		/// </summary>
		private int flags;
		public bool Flags_NODRAW { get { return (flags & 1) != 0; } set { SetFlag(1, value); } }
		public bool Flags_POLYOBJ { get { return (flags & 4) != 0; } set { SetFlag(4, value); } }
		public bool Flags_NOGRAVITY { get { return (flags & 8) != 0; } set { SetFlag(8, value); } }
		public bool Flags_INTERACT { get { return (flags & 16) != 0; } set { SetFlag(16, value); } }
		public bool Flags_CLIPWORLD { get { return (flags & 32) != 0; } set { SetFlag(32, value); } }
		public bool Flags_CLIPOBJECTS { get { return (flags & 64) != 0; } set { SetFlag(64, value); } }
		public bool Flags_CLIPPOLYOBJECTS { get { return (flags & 128) != 0; } set { SetFlag(128, value); } }
		public bool Flags_CLIPSCRIPTS { get { return (flags & 256) != 0; } set { SetFlag(256, value); } }
		public bool Flags_BOUNCY { get { return (flags & 2048) != 0; } set { SetFlag(2048, value); } }
		public bool Flags_NOLERP { get { return (flags & 4096) != 0; } set { SetFlag(4096, value); } }
		/// <summary>
		/// Sets or clears one bit and sends the notice under the calling property's name, such as
		/// "Flags_BOUNCY". Example: with flags 5, setting Flags_NOGRAVITY (8) gives 13, and then
		/// clearing Flags_POLYOBJ (4) gives 9.
		/// </summary>
		private void SetFlag(int bit, bool on, [CallerMemberName] string name = null) {
			SetProperty(ref flags, on ? flags | bit : flags & ~bit, name);
		}

		/// <summary>
		/// These are public fields, not properties. Adding or removing items raises the
		/// BindingList's own list events, not a property change on this object.
		/// </summary>
		public BindingList<ObjAnimation> animations = new BindingList<ObjAnimation>();
		public BindingList<CustomVar> customVars = new BindingList<CustomVar>();
		private Character characterinfo;
		public Character CharacterInfo { get { return characterinfo; } set { SetProperty(ref characterinfo, value); } }

		/// <summary>
		/// A sprite has one frame file per frame number the states use, from 0 to the highest.
		/// </summary>
		public void UpdateNumSprites() {
			// Example: states with frames 0, 3 and 1 give 4. With no states or no animations the
			// result is 0, because DefaultIfEmpty stops Max from throwing on an empty sequence.
			NumSprites = animations.SelectMany(a => a.states).Select(s => s.Frame + 1).DefaultIfEmpty(0).Max();
		}

		/// <summary>
		/// Exposes ToString's text, such as "12:Barrel", as a property.
		/// </summary>
		public string ToStringName { get { return ToString(); } }
		public override string ToString() { return MapNum + ":" + Name; }

		public void WriteXML(XmlWriter writer) {
			// Floats are written and parsed with the invariant culture, so 0.5 keeps its dot on
			// any locale. The integers use the current culture in both directions.
			CultureInfo inv = CultureInfo.InvariantCulture;
			writer.WriteStartElement("objinfo");
			writer.WriteAttributeString("name", name);
			writer.WriteAttributeString("mapnum", mapnum.ToString());
			writer.WriteAttributeString("filename", filename);
			writer.WriteAttributeString("radius", radius.ToString(inv));
			writer.WriteAttributeString("height", height.ToString(inv));
			writer.WriteAttributeString("speed", speed.ToString(inv));
			writer.WriteAttributeString("starthealth", starthealth.ToString());
			writer.WriteAttributeString("alpha", alpha.ToString(inv));
			// Written as "True" or "False", which Boolean.Parse reads back.
			writer.WriteAttributeString("shadow", shadow.ToString());
			writer.WriteAttributeString("flags", flags.ToString());
			writer.WriteAttributeString("sprscale", sprscale.ToString(inv));
			writer.WriteAttributeString("sproffset", sproffset.ToString(inv));
			// The stored count is written as it is. It matches the frames only if UpdateNumSprites
			// ran after the last change to the states.
			writer.WriteAttributeString("numsprites", numsprites.ToString());
			// Empty collections and a null character write no element at all, so reading the file
			// back leaves them empty or null.
			if (animations.Count > 0) {
				writer.WriteStartElement("animations");
				foreach (var animation in animations) {
					animation.WriteXML(writer);
				}
				writer.WriteEndElement();
			}
			if (customVars.Count > 0) {
				writer.WriteStartElement("customvars");
				foreach (var customvar in customVars) {
					customvar.WriteXML(writer);
				}
				writer.WriteEndElement();
			}
			if (characterinfo != null) {
				characterinfo.WriteXML(writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Same reader contract as Character.ReadXML. Lists are appended to.
		/// </summary>
		public void ReadXML(XmlReader reader) {
			CultureInfo inv = CultureInfo.InvariantCulture;
			ZALRATORFile.ReadElement(reader, "ObjInfo.ReadXML()", (attr, value) => {
				switch (attr) {
					case "NAME": name = value; break;
					// Parse failures throw. False is returned only for names this callback does
					// not handle.
					case "MAPNUM": mapnum = Int32.Parse(value); break;
					case "FILENAME": filename = value; break;
					case "RADIUS": radius = Single.Parse(value, inv); break;
					case "HEIGHT": height = Single.Parse(value, inv); break;
					case "SPEED": speed = Single.Parse(value, inv); break;
					case "STARTHEALTH": starthealth = Int32.Parse(value); break;
					case "ALPHA": alpha = Single.Parse(value, inv); break;
					case "SHADOW": shadow = Boolean.Parse(value); break;
					// All bits come from the file, including those that no flag property exposes.
					case "FLAGS": flags = Int32.Parse(value); break;
					case "SPRSCALE": sprscale = Single.Parse(value, inv); break;
					case "SPROFFSET": sproffset = Single.Parse(value, inv); break;
					case "NUMSPRITES": numsprites = Int32.Parse(value); break;
					default: return false;
				}
				return true;
			}, child => {
				switch (child) {
					case "ANIMATIONS":
						// Each "ANIMATION" item is read by a fresh ObjAnimation on this same
						// reader and appended after whatever the list already held.
						ZALRATORFile.ReadItems(reader, "ObjInfo.ReadAnimations()", "ANIMATION", () => {
							var animation = new ObjAnimation();
							animation.ReadXML(reader);
							animations.Add(animation);
						});
						break;
					case "CUSTOMVARS":
						ZALRATORFile.ReadItems(reader, "ObjInfo.ReadCustomVars()", "CUSTOMVAR", () => {
							var customvar = new CustomVar();
							customvar.ReadXML(reader);
							customVars.Add(customvar);
						});
						break;
					case "CHARACTER":
						// A second character element replaces the first.
						characterinfo = new Character();
						characterinfo.ReadXML(reader);
						break;
					default: return false;
				}
				return true;
			});
		}
	}
}
