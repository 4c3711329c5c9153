/*
 * Hooks that Button calls on rollover, rollout, press and unfocus; all are empty and it also holds
 * four textures.
 */
using System;
using UnityEngine; 


[Serializable]
public class ButtonTrans : MonoBehaviour
{
	public Texture defaultState;
	public Texture rollOver;
	public Texture rollOut;
	public Texture Press;
	
	
	public virtual void OnOver () {
	}
	
	public virtual void OnOut () {
	}
	
	public virtual void OnPressed () {
	}
	
	public virtual void UnFocus () {
	}
	
}
