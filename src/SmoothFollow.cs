/*
 * Keeps the camera behind and above the ball, easing its yaw and height toward the ball's after
 * each frame's movement. Start sets the starting distance and height, waits briefly, then aims the
 * main camera at the flag and puts the player on the resetPos marker. Update finds the ball by
 * tag, and LateUpdate places the camera. Touching trigger colliders pushes the camera further out.
 */
using System;
using System.Collections;
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollow : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static UnityEngine.Transform target = null;
    public UnityEngine.Transform target2;
    public Single distance = 10;
    public Single height = 4.3F;
    public Single heightDamping = 2;
    public Single rotationDamping = 3;
    public Ball ballObj;
    public IEnumerator  Start()
    {
        distance = 20;
        height = 6.3F;
        // The placement below runs 0.05 seconds after Start, not in the same frame.
        yield return new UnityEngine.WaitForSeconds(0.05F);
        UnityEngine.GameObject.FindWithTag("MainCamera").transform.LookAt(UnityEngine.GameObject.FindWithTag("flag").transform.position);
        UnityEngine.GameObject.FindWithTag("Player").transform.position = UnityEngine.GameObject.FindWithTag("resetPos").transform.position;
        UnityEngine.GameObject.FindWithTag("Player").transform.rotation = UnityEngine.GameObject.FindWithTag("resetPos").transform.rotation;
        float ballHeight = UnityEngine.GameObject.FindWithTag("ball").transform.position.y;
        UnityEngine.Vector3 ballPos = UnityEngine.GameObject.FindWithTag("ball").transform.position;
        ballPos.y = ballHeight;
        UnityEngine.GameObject.FindWithTag("ball").transform.position = ballPos;
    }
    public void  Update()
    {
        if (target == null && UnityEngine.GameObject.FindWithTag("ball") != null)
        {
            target = UnityEngine.GameObject.FindWithTag("ball").transform;
        }
    }
    public void  LateUpdate()
    {
        // With no target yet, the camera stays where it is.
        if (!target)
        {
            return;
        }
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Yaw and height are damped. Example: heightDamping 2 at 60 fps moves about 3.3% of the
        // gap each frame. The camera stays at a fixed distance behind the target along the
        // damped yaw, so it swings round behind the target as the target turns.
        currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * UnityEngine.Time.deltaTime);
        currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, heightDamping * UnityEngine.Time.deltaTime);
        UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        transform.position -= currentRotation * UnityEngine.Vector3.forward * distance;
        UnityEngine.Vector3 position = transform.position;
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(target);
    }
    public void  OnTriggerStay(UnityEngine.Collider other)
    {
        UnityEngine.Debug.Log("Camera in touch!");
        // This runs on every physics step while the camera overlaps a trigger, so distance and
        // height grow by 0.01 per step and never shrink back. At the default 50 steps per second
        // that adds 0.5 units per second.
        distance = distance + 0.01F;
        height += 0.01F;
    }
}
