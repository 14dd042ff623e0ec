/*
 * Scene-wide access to the HUD and to the player, which registers itself when it wakes.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
	public static Global global;
	public static Player player;
	
	public HUD hud;
	
	void Awake()
	{
		global = this;
	}
}
