/*
 * Follows target with the same damped yaw and height placement as SmoothFollow, but the target is
 * set in the inspector and distance and height are static. Because those two values are shared,
 * each instance's Start resets them to 20 and 6.3 for every instance. Trigger contact on any one
 * instance pushes all of them further out.
 */
using System;
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class auto_aim : UnityEngine.MonoBehaviour
{
    public Single heightDamping = 2;
    public Single rotationDamping = 3;
    public Ball ballObj;
    public UnityEngine.Transform target;
    public UnityEngine.Transform target2;
    [NonSerialized]
    public static Single distance = 10;
    [NonSerialized]
    public static Single height = 4.3F;
    public void Start()
    {
        distance = 20;
        height = 6.3F;
    }
    public void  Update()
    {
        if (ballObj == null)
        {
            // This repeats each frame until ballObj is set, and an object tagged "ball" must exist
            // when it runs.
            ballObj = ((Ball)(UnityEngine.GameObject.FindWithTag("ball").GetComponent(typeof(Ball))));
        }
    }
    public void  LateUpdate()
    {
        // With no target assigned, the camera does not move.
        if (!target)
        {
            return;
        }
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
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
        distance = distance + 0.01F;
        height += 0.01F;
    }
}
