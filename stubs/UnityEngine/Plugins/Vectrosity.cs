// Stand-in for Vectrosity (a Unity line-drawing plug-in): VectorLine holds a line's points, colour, widths, material and
// active state as LaserTracker sets them; nothing is drawn.
using UnityEngine;

namespace Vectrosity {
	public class VectorLine {
		public Vector3[] points3;
		public Color color;
		public float[] widths;
		public Material material;
		public bool active = true;

		public static VectorLine SetLine(Color color, params Vector3[] points) {
			VectorLine line = new VectorLine();
			line.color = color;
			line.points3 = (Vector3[])points.Clone();
			line.widths = new float[] { 1f };
			return line;
		}

		public void SetWidths(float[] lineWidths) {
			widths = (float[])lineWidths.Clone();
		}

		public void Draw() {
		}
	}
}
