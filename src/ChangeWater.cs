/*
 * Cycles through the waters array on any key press, wrapping back to the first. All entries are
 * deactivated, then the current one is activated.
 */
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
			// With three waters the index goes 0→1→2→0.
			if (currentIndex < waters.Length - 1)
			{
				currentIndex++;
			}
			else
			{
				currentIndex = 0;
			}
			foreach (GameObject water in waters)
			{
				water.SetActiveRecursively(false);
			}
			waters[currentIndex].SetActiveRecursively(true);
		}
	}

	public virtual void Main()
	{
	}
}
