/*
 * Turns the object every frame to face along the main camera's view.
 */
using UnityEngine;

public class LandingBeamBillboard : MonoBehaviour 
{
	void LateUpdate()
	{
		transform.forward = Camera.main.transform.forward;
	}
}
