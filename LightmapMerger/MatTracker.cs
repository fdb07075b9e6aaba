using System.Collections.Generic;
using DeleDCE.Core.SceneObjects;

namespace LightmapMerger
{
	/// <summary>
	/// An original material ID and the destination polygons that move to its lightmapped copy.
	/// </summary>
	class MatTracker
	{
		public int ID;
		public List<Polygon> polygons = new List<Polygon>();
	}
}
