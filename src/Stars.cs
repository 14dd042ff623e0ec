/*
 * A row of star objects: the first n are shown and the rest hidden.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
	public GameObject[] stars;
	
	public void SetStars(int n)
	{
		for(int i = 0; i < stars.Length; i++)
			stars[i].SetActive(i < n);
	}
}
