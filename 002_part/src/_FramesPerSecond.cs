using UnityEngine;

[System.Serializable]
public class _FramesPerSecond : MonoBehaviour
{
    public float updateInterval = 0.5f;
    
    private float accum; // FPS accumulated over the interval
    private int frames; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    public UILabel txt_timer;
 
    public void Start ()
    {
        timeleft = updateInterval; 
    }
     
    public void Update ()
    {
        // While paused (time scale 0) no time passes and no frame rate is taken.
        if (Time.deltaTime == 0) return;
        timeleft -= Time.deltaTime;
        // timeScale / deltaTime gives instant FPS; the average over the interval is shown, e.g. 30
        // frames at 1/60 s is 60.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
         
        if( timeleft <= 0.0f )
        {
            txt_timer.text = "" + (accum/frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
