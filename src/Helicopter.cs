/*
 * Moves a helicopter sideways along x while spinning its two rotors. A moving one, with nonzero
 * speed, stops its Animator and on waking either removes itself by spawnChance or randomises its
 * speed and height. A stationary one keeps its animation.
 */
using UnityEngine;

public class Helicopter : MonoBehaviour 
{
	public Transform transformRotorFront;
	public Transform transformRotorBack;
	public AudioSource audioSourceEngine;
	
	public float rotorSpeedFront = 10;
	public float rotorSpeedBack = 10;
	
	public float speed;
	bool facingLeft;
	
	public int spawnChance = 100;
	public float spawnRandomOffsetY = 5;
	public float spawnOffsetSpeed = 2;
	
	void Awake()
	{
		if(speed != 0)
		{
			GetComponent<Animator>().Stop();
			
			if(GameEngineMath.GetRandomBool(spawnChance))
			{
				// Speed varies within plus or minus spawnOffsetSpeed and height within plus or
				// minus spawnRandomOffsetY, which default to 2 and 5.
				speed += Random.Range(-spawnOffsetSpeed, spawnOffsetSpeed);
				
				Vector3 heliPosition = transform.position;
				heliPosition.y += Random.Range(-spawnRandomOffsetY, spawnRandomOffsetY);
				transform.position = heliPosition;
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
	
	void Start() 
	{
		// Direction is fixed once at start from the sign of forward.x.
		facingLeft = transform.forward.x < 0;
	}
	
	void Update()
	{
		// Rotor speeds are revolutions per second: 10 gives 3600 degrees per second.
		transformRotorFront.RotateAround(transformRotorFront.position, transformRotorFront.up, Time.deltaTime * rotorSpeedFront * 360);
		transformRotorBack.RotateAround(transformRotorBack.position, transformRotorBack.up, Time.deltaTime * rotorSpeedBack * 360);
		
		if(speed != 0)
		{
			Vector3 positionHeli = transform.position;
		
			if(facingLeft)
				positionHeli.x -= speed * Time.deltaTime;
			else
				positionHeli.x += speed * Time.deltaTime;
				
			transform.position = positionHeli;
		}
	}
}
