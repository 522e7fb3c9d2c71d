// Stand-in for Vectrosity (a Unity line-drawing plug-in): VectorLine holds a line's points, material and active state as
// LaserTracker sets them; its colour and widths are taken and dropped, as nothing is drawn.
using UnityEngine;

namespace Vectrosity {
	public class VectorLine {
		public Vector3[] points3;
		public Material material;
		public bool active = true;

		public static VectorLine SetLine(Color color, params Vector3[] points) {
			VectorLine line = new VectorLine();
			line.points3 = (Vector3[])points.Clone();
			return line;
		}

		public void SetWidths(float[] lineWidths) {
		}

		public void Draw() {
		}
	}
}
