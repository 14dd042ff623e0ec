/*
 * A target platform whose vertical beam is sized to the first obstacle above it. Until it is
 * landed on, the landing material pulses in alpha. Landed swaps both planes to that material,
 * freezes the texture scroll and sends the beam upward. An intermediate platform also shows the
 * time left, then fades and deactivates itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LandingPlatform : MonoBehaviour 
{
	public GameObject beamGameObject;
	
	public GameObject debugObjectCircle;
	public GameObject debugObjectRect;
	
	public bool isIntermediate;
	
	public PlatformDirection direction;
	
	public bool isTouched;
	
	public bool skipWalkBack;
	
	float beamLength = 500;
	
	public Material materialLandingArea;
	
	public MeshRenderer planeLeft;
	public MeshRenderer planeRight;
	
	public MeshRenderer beamMeshRenderer;
	public TMPro.TextMeshPro textTime;

    public bool landed;
    public bool fadeOut;
	
	public LayerMask beamInterceptLayerMask;
	
	public float alphaAnimateRange = 0.5f;
	public float alphaAnimateMin = 0.5f;
	public float alphaAnimateSpeed = 1;
	
	public Vector3 worldScale = new Vector3(1, 100, 1);
	
	void Awake()
	{
		// The beam is hidden only in play mode, so it stays visible while editing.
		if(Application.isPlaying)
		{
			Activate(false);
		}
		
		textTime.gameObject.SetActive(false);
		
		Scale();
	}
	
	void Update()
	{
        if (landed)
        {
            if (fadeOut)
            {
                textTime.alpha -= Time.deltaTime;
            }
        }
        else
        {
            Color color = materialLandingArea.color;
            // PingPong runs from 0 to alphaAnimateRange and back, so the defaults give alpha from
            // 0.5 to 1.0.
            color.a = Mathf.PingPong(Time.time * alphaAnimateSpeed, alphaAnimateRange) + alphaAnimateMin;
            materialLandingArea.color = color;
        }
	}
	
	void Scale()
	{
		beamLength = 500;
		RaycastHit hit;
		if(Physics.Raycast(beamGameObject.transform.position, Vector3.up, out hit, beamLength, beamInterceptLayerMask, QueryTriggerInteraction.Ignore))
		{
			beamLength = hit.point.y - beamGameObject.transform.position.y;
		}
		
		// Dividing by the platform's own scale cancels it: with scale y 2 and a 500-unit beam,
		// local y is 250.
		beamGameObject.transform.localScale = new Vector3(1 / transform.localScale.x, 1 / transform.localScale.y * beamLength, 1 / transform.localScale.z);
		textTime.gameObject.transform.localScale = new Vector3(1 / transform.localScale.x, 1 / transform.localScale.y, 1 / transform.localScale.z);
	}
	
	public void Restart()
	{
		isTouched = false;
	}
	
	public float GetHorizontalExtent()
	{
		return planeLeft.bounds.size.x + planeRight.bounds.size.x;
	}
	
	public float GetWorldPositionX()
	{
		return gameObject.transform.position.x;
	}
	
	public void Activate(bool activate = true)
	{
		beamGameObject.SetActive(activate);
	}
	
	public void Landed()
	{
		landed = true;
		
        Vector2 mainTextureOffset = planeLeft.material.GetVector("_V_VC_MainTex_Scroll");

		Vector2 offset = new Vector2(mainTextureOffset.x * Time.timeSinceLevelLoad / 20, 0);
		
		planeLeft.material = materialLandingArea;
		// The right plane uses the left plane's material, so the offset and scroll set below apply
		// to both.
		planeRight.sharedMaterial  = planeLeft.material;
		
		planeLeft.material.mainTextureOffset = offset;
		planeLeft.material.SetVector("_V_VC_MainTex_Scroll", Vector2.zero);
		iTween.MoveBy(beamGameObject, new Vector3(0, 100, 0), 100);
		
		if(isIntermediate)
		{
			Invoke("FadeOut", 1);

			textTime.gameObject.SetActive(true);
					
			float time = Global.global.hud.timeIndicator.timeLeft;
			// "n2" gives two decimals, so 3.456 shows as 3.46.
			textTime.text = time.ToString("n2");
		}
	}

	/// <summary>
	/// Update now lowers the text alpha by deltaTime each frame while the left plane fades over one
	/// second.
	/// </summary>
	public void FadeOut()
	{
		fadeOut = true;

		iTween.FadeTo(planeLeft.gameObject, 0, 1);

		Invoke("Disable", 1.5f);
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
