/*
 * A screen of the game's menus: opening it shows its object and closing it hides it.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void OnMenuOpen()
	{
		gameObject.SetActive(true);
	}
	
	public virtual void OnMenuClosed()
	{
		gameObject.SetActive(false);
	}
}
