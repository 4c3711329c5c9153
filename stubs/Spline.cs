// Replacement of the spline asset: a path through the control points that the scene gives it.
using UnityEngine;

public class Spline : MonoBehaviour
{
	public Vector3[] points = new Vector3[0];

	public float Length
	{
		get
		{
			float length = 0;
			for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
			return length;
		}
	}

	/// <summary>The segment at t (0 to 1 along the length) and how far along it the point lies.</summary>
	int Segment(float t, out float along)
	{
		float left = Mathf.Clamp01(t) * Length;
		int i = 1;
		for (; i < points.Length - 1 && left > Vector3.Distance(points[i - 1], points[i]); i++)
			left -= Vector3.Distance(points[i - 1], points[i]);
		along = left / Vector3.Distance(points[i - 1], points[i]);
		return i;
	}

	public Vector3 GetPositionOnSpline(float t)
	{
		float along;
		int i = Segment(t, out along);
		return transform.TransformPoint(points[i - 1] + (points[i] - points[i - 1]) * along);
	}

	public Quaternion GetOrientationOnSpline(float t)
	{
		float along;
		int i = Segment(t, out along);
		return Quaternion.LookRotation(transform.TransformDirection(points[i] - points[i - 1]), Vector3.up);
	}
}
