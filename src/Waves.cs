using System;
using UnityEngine;

[Serializable]
public class Waves : MonoBehaviour
{
	public float scale;

	public float speed;

	public float power;

	private Mesh mesh;

	private Vector3[] height;

	public Waves()
	{
		scale = 10f;
		speed = 1f;
		power = 0.3f;
	}

	public virtual void Awake()
	{
		mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
	}

	public virtual void Update()
	{
		// The base vertices are captured once, so each frame's wave is computed from the rest
		// shape rather than stacking on the previous frame.
		if (height == null)
		{
			height = mesh.vertices;
		}
		Vector3[] array = new Vector3[height.Length];
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 vector = height[i];
			// Adding x, y and z to the phase offsets neighbouring vertices so the sine forms a
			// travelling wave; scale is its amplitude.
			vector.y += Mathf.Sin(Time.time * speed + height[i].x + height[i].y + height[i].z) * scale;
			vector.y += Mathf.PerlinNoise(height[i].x, height[i].y + Mathf.Sin(Time.time * 0.1f)) * power;
			array[i] = vector;
		}
		mesh.vertices = array;
		// Normals must follow the moved vertices or lighting stays flat.
		mesh.RecalculateNormals();
	}

	public virtual void Main()
	{
	}
}
