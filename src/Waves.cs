/*
 * Animates the mesh each frame by raising each original vertex's y by a sine wave plus Perlin
 * noise, then recalculating normals.
 */
using System;
using UnityEngine;

[Serializable]
public class Waves : MonoBehaviour
{
	public float scale;

	public float speed;

	public float power;

	private Mesh mesh;

	private Vector3[] baseVertices;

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
		if (baseVertices == null)
		{
			// The original vertices are captured once, so each frame's offsets start from rest and
			// do not accumulate.
			baseVertices = mesh.vertices;
		}
		Vector3[] vertices = new Vector3[baseVertices.Length];
		for (int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = baseVertices[i];
			// The phase comes from x+y+z, so neighbouring vertices rise at different times.
			vertex.y += Mathf.Sin(Time.time * speed + baseVertices[i].x + baseVertices[i].y + baseVertices[i].z) * scale;
			vertex.y += Mathf.PerlinNoise(baseVertices[i].x, baseVertices[i].y + Mathf.Sin(Time.time * 0.1f)) * power;
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}

	public virtual void Main()
	{
	}
}
