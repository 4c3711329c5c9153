/*
 * Deals HUD damage by type: on entry, 50 for type 0 and 0.2 for type 1; type 2 deals 0.005 every
 * physics step while it overlaps.
 */
using UnityEngine;

[System.Serializable]
public class TrigFront : MonoBehaviour
{
    public HUD hud;
    public int type;
    
    public void OnTriggerEnter (Collider other)
    {
        if (type == 0)
        {
            hud.SetDamage (50.0f);
        }
        if (type == 1)
        {
            hud.SetDamage (0.2f);
        }
    }
    
    public void OnTriggerStay (Collider other)
    {
        if (type == 2)
        {
            hud.SetDamage (0.005f);
        }
    }
}
