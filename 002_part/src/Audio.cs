/*
 * Holds the music and sound-effect sources and exposes the most recently awakened instance through
 * the static sfx field.
 */
using System;
using UnityEngine; 


[Serializable]
public class Audio : MonoBehaviour
{
	[NonSerialized]
	public static Audio sfx;
	public AudioSource music;
	public AudioSource nitro1;
	public AudioSource nitro2;
	public AudioSource gotPup;
	public AudioSource gotPup3;
	public AudioSource ching;
	public AudioSource whoosh;
	public AudioSource beep;
	
	
	public virtual void Awake () {
		sfx = this;
	}
	
}
