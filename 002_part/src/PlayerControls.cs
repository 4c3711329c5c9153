/*
 * Base class whose empty virtual Awake and Start Player overrides.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{	
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}
}
