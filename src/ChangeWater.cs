using System;
using UnityEngine;

[Serializable]
public class ChangeWater : MonoBehaviour
{
	public GameObject[] waters;

	private int currentIndex;

	public ChangeWater()
	{
	}

	public virtual void Update()
	{
		if (Input.anyKeyDown)
		{
			// Any key advances one step and wraps to the first entry after the last.
			if (currentIndex < waters.Length - 1)
			{
				currentIndex++;
			}
			else
			{
				currentIndex = 0;
			}
			// Everything is hidden first so only the chosen water stays active.
			int i = 0;
			GameObject[] array = waters;
			for (int length = array.Length; i < length; i++)
			{
				array[i].SetActiveRecursively(false);
			}
			waters[currentIndex].SetActiveRecursively(true);
		}
	}

	public virtual void Main()
	{
	}
}
