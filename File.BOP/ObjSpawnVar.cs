namespace File.BOP {
	/// <summary>
	/// A named value of one spawn, such as VAR1, VAR2 or SCRIPT, kept as strings.
	/// </summary>
	public class ObjSpawnVar {
		public string Name { get; set; }
		public string Value { get; set; }

		public ObjSpawnVar(string name, string value) {
			Name = name;
			Value = value;
		}
	}
}
