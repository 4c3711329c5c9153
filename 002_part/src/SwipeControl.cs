/*
 * Each frame, sets the CarControl left, right and up flags from screen touches and on-screen
 * buttons, and mirrors the button states into static fields. Touches count only in two narrow
 * strips at the left edge of the screen.
 */
using UnityEngine;

[System.Serializable]
public class SwipeControl : MonoBehaviour
{
    // GUI buttons
    public Button           buttonUp;
    public Button           buttonLeft;
    public Button           buttonRight;

    private float startTime;
    private Vector2 startPos;
    private bool couldBeSwipe;
    private float comfortZone = 10000;
    private float minSwipeDist = 20.0f;
    private float maxSwipeTime = 1.0f;
    
    private Touch touch;
    private float swipeTime;
    private float swipeDist;
    
    // Swipe controls
    public static bool right;
    /// <summary>
    /// moving and movingDown are zeroed in Awake; swipeDir is zeroed only by ClearSwipe.
    /// </summary>
    public static int moving;
    public static bool left;
    public static bool movingDown;
    public static bool up;
    public static int swipeDir;
    
    private int i;
    private int t;
    private RaycastHit hit;
    private Ray ray;
    private Camera cameraGUI;
    
    public void Awake ()
    {
        moving = 0;
        movingDown = false;
    }
    
    public static void ClearSwipe ()
    {
        swipeDir = 0;
    }
    
    // Check swipe
    public void CheckSwipe ()
    {
        // Each touch in a zone and each pressed button sets its flag; the others stay clear.
        carcon.left = false;
        carcon.right = false;

        // Touch controls
        if (Input.touchCount > 0)
        {
            // Check all inputs
            for (t = 1; t <= Input.touchCount; t ++)
            {
                // Make record of inputs
                touch = Input.touches[t - 1];
                    
                // LEFT
                if (touch.position.x < Screen.width / 8)
                {
                    // Screen.width / 8 is integer division. At width 1080 it is 135, so x below
                    // 135 steers left and x between 135 and 270 steers right. An x of exactly 135,
                    // or of 270 and up, does nothing.
                    carcon.left = true;
                }
                else
                {
                    // RIGHT
                    if (touch.position.x > (Screen.width / 8) && touch.position.x < Screen.width / 8 * 2)
                    {
                        carcon.right = true;
                    }
                }
            }
        }
        
        // GUI Buttons
        if (buttonUp)
        {
            // up is set and cleared every frame from its button. right and left only raise the
            // CarControl flag and rely on the reset at the top of this method, so a touch and a
            // button together still leave the flag on.
            if (buttonUp.down)
            {
                up = true;
                carcon.up = true;
            }
            else
            {
                up = false;
                carcon.up = false;
            }    
        }
        
        // A missing button fails this check, which leaves the static flag at its last value.
        if (buttonRight)
        {
            if (buttonRight.down)
            {
                right = true;
                carcon.right = true;
            }
            else
            {
                right = false;
            }    
        }
        
        if (buttonLeft)
        {
            if (buttonLeft.down)
            {
                left = true;
                carcon.left = true;
            }
            else
            {
                left = false;
            }
        }
    }
    
    public void Gas ()
    {
    }
    
    public void Update ()
    {
        CheckSwipe ();
    }
    
    // Script refs
    public CarControl      carcon;
}
