/*
 * Runs game flow through the static dir instance. Start resets everything, hides the menus and
 * opens the title. StartGame opens the controls menu when no control type has been chosen (-1),
 * and otherwise calls Retry, which resets the play objects, sets inGame and shows the HUD.
 * BackToTitle does a full reset before reopening the title.
 */
using System;
using System.Collections;
using UnityEngine; 


[Serializable]
public class Director : MonoBehaviour
{
	[NonSerialized]
	public static bool inGame;
	public Player player;
	public HUD hud;
	public Map map;
	public PowerUp pup;
	public CamSmoothFollow cam;
	public SteeringWheel wheel;
	[NonSerialized]
	public static Director dir;
	
	public virtual void Awake () {
		Shader.WarmupAllShaders();
		
		Application.targetFrameRate = 60;
		
		// An event mask of 0 stops the main camera from sending mouse events to any layer.
		Camera.main.eventMask = 0;
		
		dir = this;
	}
	
	public virtual IEnumerator Start () {
		ResetGame();
		yield return new WaitForSeconds(0.25f);
		Menus.HideAll();
		yield return new WaitForSeconds(2);
		StartCoroutine(Menus.title.Open());
	}
	
	public virtual void ResetGame () {
		Time.timeScale = 1;
		inGame = false;
		
		// Only ResetGame clears the score and power-ups; Retry leaves both as they are.
		Score.ResetScore();
		wheel.ResetWheel();
		pup.ResetPUP();
		hud.ResetHUD();
		player.ResetPlayer();
		cam.ResetCam();
		map.ResetMap();
	}
	
	public virtual void BackToTitle () {
		ResetGame();
		Menus.HideAll();
		StartCoroutine(Menus.title.Open());
	}
	
	public virtual void StartGame () {
		Menus.HideAll();
		
		if(PlayerData.controlType == -1) StartCoroutine(Menus.controls.Open());
		else Retry();
		
	}
	
	public virtual void StartGamePlay () {
		player.StartPlayer();
		hud.StartHUD();
		cam.StartCam();
	}
	
	public virtual void Retry () {
		Destroy(GameObject.Find("housead"));
		
		Time.timeScale = 1;
		inGame = true;
		
		wheel.ResetWheel();
		hud.ResetHUD();
		player.ResetPlayer();
		cam.ResetCam();
		map.ResetMap();
		
		Menus.HideAll();
		Menus.hud.Show();
		
		//this is a workaround...if the moga disconnects the wheel will stay disabled...this forces it on if the moga is not connected
		if(inGame) if(PlayerData.controlType == 1) if(!Moga.hasMoga) player.wheel.enabled = true;
	}
	
	public virtual void Die () {
		StartCoroutine(player.Die());
	}
	
}
