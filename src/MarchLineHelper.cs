/*
 * Geometry for march lines on the XZ plane. Smooth flattens corners to y = 0, drops repeated
 * points and rounds each interior corner with points on a quadratic curve from Interpolation.
 * CreateLineMesh builds a ribbon over the whole path, while CreateLineMeshShort covers only
 * stretches near each end. Both offset the edges with CalcLeftXZ and CalcRightXZ and mitre the
 * corners with CalcLineLinkerCornerXZ. U runs along the line in full widths, length / (2 *
 * halfWidth), and V is 0 on the left edge and 1 on the right.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarchLineHelper
{
	public const float MAX_SEGMENT = 1024;
	public const float MIN_START_END_SEGMENT_DISTANCE = 8;//最小开始结束场景距离
	/// <summary>
	/// Turns a direction a quarter turn in XZ and drops Y: (1,0,0) gives (0,0,1), and CalcRightXZ
	/// gives (0,0,-1).
	/// </summary>
	public static Vector3 CalcLeftXZ(Vector3 vec)
	{
		var newvec = new Vector3(-vec.z, 0, vec.x);
		return newvec;
	}
	public static Vector3 CalcRightXZ(Vector3 vec)
	{
		var newvec = new Vector3(vec.z, 0, -vec.x);
		return newvec;
	}
	public static void CalcLineLinkerCornerXZ(Vector3 src, Vector3 mid, Vector3 dst, float halfWidth,
		out Vector3 left, out Vector3 right)
	{
		var vec_src2mid = (mid - src).normalized;
		var left1 = CalcLeftXZ(vec_src2mid); //先向左平移

		var vec_mid2dst = (dst - mid).normalized;
		var left2 = CalcLeftXZ(vec_mid2dst);

		// leftDir bisects the two left normals, and t is its cosine with either normal. Dividing
		// by t keeps both edges halfWidth from their centerlines: t is 1 on a straight run and
		// about 0.707 at a right angle, which gives 1.414 * halfWidth.
		var leftDir = (left1 + left2).normalized;
		var t = Mathf.Abs(Vector3.Dot(leftDir, left1));//[0-1]
		var len_leftdir_2_mid = (halfWidth) / t;
		left = mid + leftDir * len_leftdir_2_mid;
		right = mid - leftDir * len_leftdir_2_mid;
	}

	public static Mesh CreateLineMeshShort(Vector3[] corners, float halfWidth)
	{
		// Returns no mesh for fewer than two input corners. Repeated consecutive points are then
		// dropped, so no segment has zero length.
		if (corners.Length < 2)
			return null;

		var count = corners.Length;
		var temp = new List<Vector3>();
		temp.Add(corners[0]);
		var old = corners[0];
		for (int i = 1; i < count; ++i)
		{
			if (corners[i] != old)
			{
				temp.Add(corners[i]);
				old = corners[i];
			}
		}
		corners = temp.ToArray();
		count = corners.Length;
		float len = 0;
		var vertices = new List<Vector3>();
		var uvs = new List<Vector2>();
		var indices = new List<int>();
		var vec = (corners[1] - corners[0]).normalized;
		var left = CalcLeftXZ(vec) * halfWidth + corners[0];
		var right = CalcRightXZ(vec) * halfWidth + corners[0];
		vertices.Add(left);
		vertices.Add(right);
		uvs.Add(new Vector2(len, 0));
		uvs.Add(new Vector2(len, 1));
		int newindex = 0;
		int index = 0;
		// Start strip: adds a vertex pair per interior corner until U reaches
		// MIN_START_END_SEGMENT_DISTANCE widths; index records the last corner used.
		for (int i = 1; i < count - 1; ++i)
		{

			var pre = corners[i - 1];
			var cur = corners[i];
			var next = corners[i + 1];

			var seglen = (cur - pre).magnitude / (halfWidth * 2);
			len += seglen;

			Vector3 left2, right2;
			CalcLineLinkerCornerXZ(pre, cur, next, halfWidth, out left2, out right2);
			vertices.Add(left2);
			vertices.Add(right2);
			uvs.Add(new Vector2(len, 0));
			uvs.Add(new Vector2(len, 1));

			indices.Add(newindex);
			indices.Add(newindex + 2);
			indices.Add(newindex + 1);
			indices.Add(newindex + 1);
			indices.Add(newindex + 2);
			indices.Add(newindex + 3);

			newindex += 2;
			index = i;

			if (len >= MIN_START_END_SEGMENT_DISTANCE)
			{
				break;
			}
		}

		// An end strip starts at the last corner with U = MAX_SEGMENT and walks backward until it
		// is MIN_START_END_SEGMENT_DISTANCE widths from the end. No quad joins it to the start
		// strip, so the middle stays empty. Its index order differs because its vertices run
		// backward with left and right swapped.
		if (index > 0)
		{
			len = MarchLineHelper.MAX_SEGMENT;
			var vec2 = (corners[count - 2] - corners[count - 1]).normalized;
			var left2 = CalcLeftXZ(vec2) * halfWidth + corners[count - 1];
			var right2 = CalcRightXZ(vec2) * halfWidth + corners[count - 1];
			vertices.Add(left2);
			vertices.Add(right2);
			uvs.Add(new Vector2(len, 0));
			uvs.Add(new Vector2(len, 1));
			newindex += 2;

			for (int i = count - 2; i >= index; i--)
			{
				var cur = corners[i + 1];
				var next = corners[i];
				var pre = corners[i - 1];

				var seglen = (next - cur).magnitude / (halfWidth * 2);
				len -= seglen;
				Vector3 left3, right3;
				CalcLineLinkerCornerXZ(cur, next, pre, halfWidth, out left3, out right3);
				vertices.Add(left3);
				vertices.Add(right3);
				uvs.Add(new Vector2(len, 0));
				uvs.Add(new Vector2(len, 1));

				indices.Add(newindex + 2);
				indices.Add(newindex + 3);
				indices.Add(newindex);
				indices.Add(newindex + 3);
				indices.Add(newindex + 1);
				indices.Add(newindex);
				newindex += 2;

				if (len < MAX_SEGMENT - MIN_START_END_SEGMENT_DISTANCE)
				{
					break;
				}

			}
		}
		else
		{
			// With only two corners there is no interior corner, so one quad spans the whole
			// segment.
			len = (corners[1] - corners[0]).magnitude / (halfWidth * 2);
			vertices.Add(left + (corners[1] - corners[0]));
			vertices.Add(right + (corners[1] - corners[0]));
			uvs.Add(new Vector2(len, 0));
			uvs.Add(new Vector2(len, 1));
			indices.Add(newindex);
			indices.Add(newindex + 2);
			indices.Add(newindex + 1);
			indices.Add(newindex + 1);
			indices.Add(newindex + 2);
			indices.Add(newindex + 3);
		}

		var mesh = new Mesh();
		mesh.vertices = vertices.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.triangles = indices.ToArray();
		return mesh;
	}
	public static Mesh CreateLineMesh(Vector3[] corners, float halfWidth)
	{
		var count = corners.Length;
		var temp = new List<Vector3>();
		temp.Add(corners[0]);
		var old = corners[0];
		for (int i = 1; i < count; ++i)
		{
			if (corners[i] != old)
			{
				temp.Add(corners[i]);
				old = corners[i];
			}
		}
		corners = temp.ToArray();
		count = corners.Length;
		var indices = new List<int>();
		float len = 0;
		float all = 0;
		var vertices = new List<Vector3>();
		var uvs = new List<Vector2>();
		var vec = (corners[1] - corners[0]).normalized;
		var left = CalcLeftXZ(vec) * halfWidth + corners[0];
		var right = CalcRightXZ(vec) * halfWidth + corners[0];
		vertices.Add(left);
		vertices.Add(right);
		uvs.Add(new Vector2(len, 0));
		uvs.Add(new Vector2(len, 1));
		for (int i = 1; i < count - 1; ++i)
		{
			var pre = corners[i - 1];
			var cur = corners[i];
			var next = corners[i + 1];
			var seglen = (cur - pre).magnitude / (halfWidth * 2);
			len += seglen;
			all += seglen;
			Vector3 left2, right2;
			CalcLineLinkerCornerXZ(pre, cur, next, halfWidth, out left2, out right2);
			vertices.Add(left2);
			vertices.Add(right2);
			uvs.Add(new Vector2(len, 0));
			uvs.Add(new Vector2(len, 1));

			// Past MAX_SEGMENT, U wraps by modulo and a second vertex pair with the wrapped U is
			// added at the same corner, whose index is recorded. For example, 1020 + 10 = 1030
			// wraps to 6.
			if (len > MAX_SEGMENT)
			{
				len = len % MAX_SEGMENT;
				indices.Add(i);
				vertices.Add(left2);
				vertices.Add(right2);
				uvs.Add(new Vector2(len, 0));
				uvs.Add(new Vector2(len, 1));
			}
		}
		var segvec = (corners[count - 1] - corners[count - 2]);
		var seglen2 = segvec.magnitude / (halfWidth * 2);
		len += seglen2;
		all += seglen2;
		var vec2 = (corners[count - 1] - corners[count - 2]).normalized;
		var left1 = CalcLeftXZ(vec2) * halfWidth + corners[count - 1];
		var right1 = CalcRightXZ(vec2) * halfWidth + corners[count - 1];
		vertices.Add(left1);
		vertices.Add(right1);
		uvs.Add(new Vector2(len, 0));
		uvs.Add(new Vector2(len, 1));
		//重复添加4个定点，用于制作缺口 ↗↙
		vertices.Add(left1);
		vertices.Add(right1);
		uvs.Add(new Vector2(len, 0));
		uvs.Add(new Vector2(len, 1));
		//制作缺口 ↗↙
		int index = 0;
		List<int> dis = new List<int>();

		// After a recorded wrap corner, index skips 2 more, so the next quad starts at the
		// duplicate pair and U never jumps back inside one quad.
		for (int i = 0; i < count - 1; ++i)
		{
			dis.Add(index);
			dis.Add(index + 2);
			dis.Add(index + 1);
			dis.Add(index + 1);
			dis.Add(index + 2);
			dis.Add(index + 3);
			index += 2;
			if (indices.Count > 0 && indices[0] == i + 1)
			{
				index += 2;
				indices.RemoveAt(0);
			}
		}
		var mesh = new Mesh();
		mesh.vertices = vertices.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.triangles = dis.ToArray();
		return mesh;
	}
	public static Vector3 Interpolation(Vector3 src, Vector3 mid, Vector3 dst, float rate)
	{
		// Rate 0 gives src, 1 gives dst, and 0.5 gives 0.25 src + 0.5 mid + 0.25 dst.
		var q0 = (mid - src) * rate + src;
		var q1 = (dst - mid) * rate + mid;
		var r0 = (q1 - q0) * rate + q0;
		return r0;
	}
	public static Vector3[] Smooth(Vector3[] corners, float ridus, int interCnt)
	{
		var count = corners.Length;
		var temp = new List<Vector3>();

		var old = corners[0];
		old.y = 0;
		temp.Add(old);
		for (int i = 1; i < count; ++i)
		{
			var flat = corners[i];
			flat.y = 0;
			if (flat != old)
			{
				old = flat;
				temp.Add(old);
			}
		}
		var result = new List<Vector3>();
		result.Add(temp[0]);
		count = temp.Count;
		for (int i = 1; i < count - 1; ++i)
		{
			var pre = temp[i - 1];
			var cur = temp[i];
			var next = temp[i + 1];
			var vec1 = cur - pre;
			var len1 = vec1.magnitude;
			var dir1 = vec1 / len1;
			// Rounding reaches at most ridus and half of each adjacent segment, so the curves at
			// neighbouring corners cannot overlap; a segment 1.5 long with ridus 1 uses 0.75.
			len1 = Mathf.Min(len1 / 2, ridus);

			var src = cur - dir1 * len1;

			var vec2 = next - cur;
			var len2 = vec2.magnitude;
			var dir2 = vec2 / len2;
			len2 = Mathf.Min(len2 / 2, ridus);

			var dst = cur + dir2 * len2;
			for (int k = 0; k < interCnt; ++k)
			{
				// t steps from 0 to 1 (0, 0.5, 1 for 3), so n distinct flattened corners give 2 +
				// (n - 2) * interCnt points.
				var t = 1.0f / (interCnt - 1) * k;

				var pos = Interpolation(src, cur, dst, t);
				pos.y = 0;
				result.Add(pos);
			}
		}
		result.Add(temp[count - 1]);
		return result.ToArray();
	}
}
