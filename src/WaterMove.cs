/*
 * Scrolls a water texture vertically by changing its main texture offset on each unpaused frame;
 * the object's tag and the env value set the speed and direction.
 */
using System;
[Serializable]
public class WaterMove : UnityEngine.MonoBehaviour
{
    public UnityEngine.Renderer rend;
    public float offset;
    public void Start()
    {
        rend = GetComponent<UnityEngine.Renderer>();
    }
    public void  Update()
    {
        if (UnityEngine.Time.timeScale != 0)
        {
            if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
            {
                if (gameObject.tag == "water")
                {
                    // The steps are per frame, not per second, so scroll speed follows the frame
                    // rate. In env 1 the two tags scroll in opposite directions; in env 2 both
                    // move the same way at different speeds.
                    offset += 0.0005F;
                }
                if (gameObject.tag == "water2")
                {
                    offset -= 0.0005F;
                }
            }
            if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
            {
                if (gameObject.tag == "water")
                {
                    offset += 0.002F;
                }
                if (gameObject.tag == "water2")
                {
                    offset += 0.0002F;
                }
            }
            rend.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(0, offset));
        }
    }
}
