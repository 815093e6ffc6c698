/*
 * Turns a camera named PlayerCam in a slow circle around the object tagged "Player"; Start picks
 * the role once, from the object's name.
 */
using System;
[Serializable]
public class RotateObject : UnityEngine.MonoBehaviour
{
    private int role;
    private UnityEngine.GameObject holeObj;
    private UnityEngine.GameObject playerObj;
    private UnityEngine.Vector3 playerPos;
    public void Start()
    {
        if (gameObject.name.Equals("PlayerCam"))
        {
            // Any other name leaves role at 0, and the camera never rotates.
            role = 1;
        }
        if (gameObject.name.Equals("HoleCam"))
        {
            role = 2;
        }
    }
    public void  Update()
    {
        if (playerObj == null && role == 1)
        {
            playerObj = UnityEngine.GameObject.FindWithTag("Player");
        }
        if (holeObj == null)
        {
            holeObj = UnityEngine.GameObject.FindWithTag("hole");
        }
        if (playerObj != null && role == 1)
        {
            // Turns 20 degrees per second around world up, so a full circle takes 18 seconds;
            // HoleCam (role 2) does not move here.
            gameObject.transform.RotateAround(playerObj.transform.position, UnityEngine.Vector3.up, 20 * UnityEngine.Time.deltaTime);
        }
    }
}
