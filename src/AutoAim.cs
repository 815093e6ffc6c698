/*
 * Runs a follow camera that trails the object tagged "ball" while the game is not paused. Update
 * finds the "ball" and "ref" objects by tag and caches them, along with the ball's Ball component.
 * LateUpdate puts the camera distance units behind the target along its smoothed yaw and eases the
 * camera height toward the target's height. It then looks at target_look, or at the ball while
 * that Ball's betShot is true.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoAim : MonoBehaviour
{
	public Transform target;

	public Transform target_look;

	public int distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public Ball ballObj;

	private bool lookLock;

	/// <summary>
	/// Start later sets distance to 15, overwriting the 40 set here.
	/// </summary>
	public AutoAim()
	{
		distance = 40;
		height = 5f;
		heightDamping = 0.5f;
	}

	public virtual void Start()
	{
		distance = 15;
	}

	public virtual void Update()
	{
		// A timeScale of 0 means the game is paused, so no lookups or camera moves happen.
		if (Time.timeScale != 0)
		{
			if (target == null && GameObject.FindWithTag("ball") != null)
			{
				target = GameObject.FindWithTag("ball").transform;
			}
			if (target_look == null && GameObject.FindWithTag("ref") != null)
			{
				target_look = GameObject.FindWithTag("ref").transform;
			}
			// The Ball is cached once a ball exists, as target and target_look are above.
			if (GameObject.FindWithTag("ball") != null && ballObj == null)
			{
				ballObj = (Ball)GameObject.FindWithTag("ball").GetComponent(typeof(Ball));
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (Time.timeScale != 0)
		{
			if (!target)
			{
				return;
			}
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// The step is rotationDamping·deltaTime. For example, damping 3 at 60 fps closes 5% of
			// the remaining angle each frame.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			// The height rate is a fixed 1.7, so at 60 fps about 2.8% of the height gap closes per
			// frame.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, 1.7f * Time.deltaTime);
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			transform.position = target.position;
			// With yaw 0 and distance 15, the camera sits 15 units along −z from the target.
			transform.position -= currentRotation * Vector3.forward * distance;
			// Transform.position returns a copy, so the changed y must be assigned back.
			Vector3 position = transform.position;
			position.y = currentHeight;
			transform.position = position;
			// While no ball is cached or no shot is in flight the camera looks at target_look;
			// during a shot it follows the ball.
			if (!ballObj || !ballObj.betShot)
			{
				transform.LookAt(target_look);
			}
			else if (ballObj.betShot && GameObject.FindWithTag("ball") != null)
			{
				transform.LookAt(GameObject.FindWithTag("ball").transform);
			}
		}
	}

	public virtual void Main()
	{
	}
}
