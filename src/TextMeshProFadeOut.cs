/*
 * Changes the alpha of its TextMeshPro by delta per second; a negative delta fades it out.
 */
using UnityEngine;

public class TextMeshProFadeOut : MonoBehaviour
{
	public float delta;
	
	void Update()
	{
		GetComponent<TMPro.TextMeshPro>().alpha += delta * Time.deltaTime;
	}
}
