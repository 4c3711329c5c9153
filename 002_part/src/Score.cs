/*
 * Static counters for one run; ResetScore zeroes total, timer and coins but starts dist at -9.
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour
{
    public static int   total;
    public static int   dist;
    public static int   timer;
    public static int   coins;
    
    public static void    ResetScore ()
    {
        total = 0;
        dist = -9;
        timer = 0;
        coins = 0;
    }
}
