using System;
/// <summary>
/// Slowly circles a camera around the player. The camera's role comes from its GameObject name.
/// </summary>
[Serializable]
public class RotateObject : UnityEngine.MonoBehaviour
{
    private int num;
    private UnityEngine.GameObject holeObj;
    private UnityEngine.GameObject playerObj;
    private UnityEngine.Vector3 playerPos;
    public void Start()
    {
        if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name.Equals("PlayerCam"))
        {
            // Any other name leaves num at 0, and the camera never rotates.
            num = 1;
        }
        if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name.Equals("HoleCam"))
        {
            num = 2;
        }
    }
    public void  Update()
    {
        if (((UnityEngine.Object)playerObj == null) && (num == 1))
        {
            playerObj = UnityEngine.GameObject.FindWithTag("Player");
        }
        if ((((UnityEngine.Object)holeObj == null)))
        {
            holeObj = UnityEngine.GameObject.FindWithTag("hole");
        }
        if (((UnityEngine.Object)playerObj != null) && (num == 1))
        {
            ((UnityEngine.Component)this).gameObject.transform.RotateAround(playerObj.transform.position, UnityEngine.Vector3.up, 20 * UnityEngine.Time.deltaTime);
        }
    }
}
