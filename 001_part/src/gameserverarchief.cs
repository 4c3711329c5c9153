using UnityEngine;
using System.Collections;

public class gameserverarchief : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        if (PlayGameServices.isSignedIn())
        {
            // Achievement ID comes from "temparch"; when signed out, nothing is unlocked or
            // retried.
            PlayGameServices.unlockAchievement(PlayerPrefs.GetString("temparch"), true);
        }
        StartCoroutine(delete());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator delete()
    {
        // Removes itself after four seconds either way.
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
}
