/*
 * Logs, every frame, the straight-line distance from this object to the object found by tag
 * "flag".
 */
using System;
[System.Serializable]
public class Dist : UnityEngine.MonoBehaviour
{
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
		UnityEngine.Debug.Log(UnityEngine.Vector3.Distance(this.gameObject.transform.position, UnityEngine.GameObject.FindWithTag("flag").transform.position));
	}
	
	public virtual void  Main ()
	{
	}
}
