/*
 * On and Off activate or deactivate the hl object.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeNotch : MonoBehaviour
{
    public GameObject hl;

    public void On ()
    {
        hl.SetActive (true);
    }
    
    public void Off ()
    {
        hl.SetActive (false);
    }
}
