/*
 * Publishes the inspector-assigned menus as static fields so any script can reach them as
 * Menus.hud, Menus.pause and so on. It then hides every menu 0.2 s after startup, so Awake must
 * copy the references first.
 */
using System.Collections;
using UnityEngine;

public class Menus : MonoBehaviour 
{
	public Menu _hud;
	public static Menu hud;
	public Menu _gameOver;
	public static Menu gameOver;
	public Menu _title;
	public static Menu title;
	public Menu _controls;
	public static Menu controls;
	public Menu _options;
	public static Menu options;
	public Menu _pause;
	public static Menu pause;
	public MenuUpgrades _upgrades;
	public static MenuUpgrades upgrades;
	
	public virtual void Awake()
	{
		Menus.gameOver = _gameOver;
		Menus.hud = _hud;
		Menus.title = _title;
		Menus.controls = _controls;
		Menus.options = _options;
		Menus.pause = _pause;
		Menus.upgrades = _upgrades;
	}

	public virtual IEnumerator Start() 
	{	
		yield return new WaitForSeconds(0.2f);
		
		HideAll();
	}

	/// <summary>
	/// All seven static menus must be assigned, because a missing one throws and leaves the later
	/// menus visible.
	/// </summary>
	public static void HideAll()
	{
		gameOver.gameObject.SetActive(false);
		hud.gameObject.SetActive(false);
		title.gameObject.SetActive(false);
		controls.gameObject.SetActive(false);
		options.gameObject.SetActive(false);
		pause.gameObject.SetActive(false);
		upgrades.gameObject.SetActive(false);
	}
}
