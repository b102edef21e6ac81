// Stand-in for Vectrosity's VectorLine, LineType and Joins (Vectrosity plug-in, not available here): a line that keeps its points, texture and settings; the Make* calls really place the points.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }
	public enum Joins { None }

	public class VectorLine
	{
		public List<Vector3> points3;
		public Texture texture;
		public Transform drawTransform;
		public bool active = true;

		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType, Joins joins)
		{
			this.points3 = points ?? new List<Vector3>();
			this.texture = texture;
		}

		// Redrawn every frame from now on (nothing is drawn here; the points are what counts).
		public void Draw3DAuto() { }

		public static void Destroy(ref VectorLine line) { line = null; }

		public void Resize(int newCount)
		{
			if (newCount < 0) newCount = 0;
			if (points3.Count > newCount) points3.RemoveRange(newCount, points3.Count - newCount);
			while (points3.Count < newCount) points3.Add(Vector3.zero);
		}

		public void MakeCircle(Vector3 origin, float radius, int segments = -1, float pointRotation = 0f, int index = 0)
		{
			MakeEllipse(origin, radius, radius, segments, pointRotation, index);
		}

		public void MakeEllipse(Vector3 origin, float xRadius, float yRadius, int segments = -1, float pointRotation = 0f, int index = 0)
		{
			Place(origin, xRadius, yRadius, pointRotation, pointRotation + 360f, segments, index);
		}

		// An end below the start goes on round through 360 degrees.
		public void MakeArc(Vector3 origin, float xRadius, float yRadius, float startDegrees, float endDegrees, int segments = -1, int index = 0)
		{
			while (endDegrees < startDegrees) endDegrees += 360f;
			Place(origin, xRadius, yRadius, startDegrees, endDegrees, segments, index);
		}

		// The point at angle d sits at (sin d, -cos d) times the radii from the origin: 0 degrees is at
		// the bottom and angles grow counter-clockwise, the convention Vectrosity_Shell's joins use
		// ("rotated by 270 degrees"). A continuous line uses all its points after index, the last one
		// closing the shape.
		void Place(Vector3 origin, float xRadius, float yRadius, float startDegrees, float endDegrees, int segments, int index)
		{
			if (segments < 0) segments = points3.Count - 1 - index;
			if (segments < 1) return;
			for (int i = 0; i <= segments && index + i < points3.Count; i++)
			{
				float d = (startDegrees + (endDegrees - startDegrees) * i / segments) * Mathf.Deg2Rad;
				points3[index + i] = new Vector3(origin.x + xRadius * Mathf.Sin(d), origin.y - yRadius * Mathf.Cos(d), origin.z);
			}
		}
	}
}
