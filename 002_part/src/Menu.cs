/*
 * Base class for the game's menus. Show and Hide switch the GameObject and this component together
 * and pass Enable or Disable to each button, skipping empty slots. Open and Close return empty
 * enumerators here so subclasses can override them as coroutines started with StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Menu : MonoBehaviour {
	public bool inOptions = false;
	public Button[] buttons;

	public bool isOpen = false;

	public virtual void Awake () {
	}
		
	public virtual IEnumerator  Open () {
		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual IEnumerator  Close () {
		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void  Show () {
		isOpen = true;
		gameObject.SetActive(true);
		// Buttons are repositioned before they are enabled.
		ResetButtons();
		Enable();
	}

	public virtual void  Hide () {
		isOpen = false;
		gameObject.SetActive(false);
		Disable();
	}

	public virtual void  ResetButtons () {
		int i;
		i = 0;
		while (i < buttons.Length) {
			if(buttons[i])	
				buttons[i].SetPos();
			i++;
		}
	}

	public virtual void  Disable () {
		enabled = false;
		int i;
		i = 0;
		while (i < buttons.Length) {
			if(buttons[i])
				buttons[i].Disable();
			i++;
		}
	}

	public virtual void  Enable () {
		enabled = true;
		int i;
		i = 0;
		while (i < buttons.Length) {
			if(buttons[i])
				buttons[i].Enable();
			i++;
		}
	}

}
