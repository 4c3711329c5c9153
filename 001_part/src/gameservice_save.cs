using UnityEngine;
using System.Collections;

public class gameservice_save : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayGameServices.isSignedIn())
        {
            // Score comes from "tempscore"; when signed out, it is not submitted.
            PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("tempscore"));
        }
        StartCoroutine(delete());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator delete()
    {
        // Removes itself four seconds after Start.
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
}
