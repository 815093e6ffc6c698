/*
 * Each frame, scrolls the renderer's material texture diagonally and applies the configured alpha
 * and tiling.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterMovement : MonoBehaviour
{
	public float speed;

	public float alpha;

	public float waveScale;

	public WaterMovement()
	{
		speed = 0.7f;
		alpha = 0.5f;
		waveScale = 3f;
	}

	public virtual void Update()
	{
		// PingPong bounces between 0 and 100, so the offset moves from 0 to 15 and back. At speed
		// 0.7 one sweep takes about 143 s.
		float offset = Mathf.PingPong(Time.time * speed, 100f) * 0.15f;
		gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, offset);
		Color color = gameObject.GetComponent<Renderer>().material.color;
		color.a = alpha;
		gameObject.GetComponent<Renderer>().material.color = color;
		gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(waveScale, waveScale);
	}

	public virtual void Main()
	{
	}
}
