/*
 * After a 0.01-second delay, calls the loading screen's LoadFake with null, then destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FakeAdLoader : MonoBehaviour
{
	void Start()
	{
		StartCoroutine (delete());
		// Runs at once, before the delayed coroutine body.
		print ("show ads");
	}

	IEnumerator delete()
	{
		yield return new WaitForSeconds(0.01f);
		WelnoliaLoadingScreen.LoadingScreen.Instance.LoadFake(null);
		Debug.Log("LOAD AD HERE");
		Destroy(this.gameObject);
	}
}
