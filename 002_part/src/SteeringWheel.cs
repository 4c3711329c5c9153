using UnityEngine;

[System.Serializable]
public class SteeringWheel : MonoBehaviour
{
    // Maximum rotation angle for the wheel
    public float                    maximumAngle  = 500.0f;
    
    // Size of the wheel in pixels, since the GUI is in pixel layout
    public float                    wheelSize = 256.0f;
    
    // Rotation pivot delta for the wheel (if it's not center aligned)
    public Vector2                  deltaPivot = Vector2.zero;
    
    // The speed that the wheel should return to 0 degrees
    public float                    wheelFreeSpeed = 200.0f;
    
    // Wheel texture
    public Texture2D                wheelTexture;
    
    // Reference to the wheel transform
    public Transform                wheelGUI;
    
    // Reference to NGUI wheel transform
    public UISprite                 NGUIWheel;
    
    // Reference to the GUI camera
    public Camera                   guiCam;
    
    // This is your steering input between 1 (fully right) to -1 (fully left)
    public float                    steerInput;
       
    // Keep the current angle
    private float wheelAngle;
    
    // Whether the wheel is is current in use
    private bool wheelBeingHeld;
    
    // The wheel location, it's centered on the bottom left corner
    private Rect wheelPosition;
    
    // The center of the wheel
    private Vector2 wheelCenter;
    
    // Temporary angle
    private float wheelTempAngle;
    
    // The finger id that's controlling the wheel
    private int touchId = -1;
    
    // Start
    public void Start ()
    {
        enabled = false;
        wheelBeingHeld = false;
        
        // Overrides the inspector values for maximumAngle and wheelSize.
        maximumAngle = 210;
        wheelSize = 200;
                
        // GUI rect with y measured from the top, inset by 7% of screen height from the bottom left
        // corner.
        wheelPosition = new Rect (Screen.height * 0.07f, Screen.height - wheelSize - Screen.height * 0.07f, wheelSize, wheelSize);
        // The center is turned back into bottom-up touch coordinates so it can be compared with
        // Touch.position.
        wheelCenter = new Vector2 (wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f); 
        
        wheelAngle = 0;
    }
    
    public void ResetWheel ()
    {
        wheelTempAngle = 0;
        wheelBeingHeld = false;
        wheelAngle = 0;
        enabled = false;
    
        Vector3 _rot = wheelGUI.localEulerAngles;
        _rot.z = 0;
        wheelGUI.localEulerAngles = _rot;
    }
    
    // Get the angle
    public float GetAngle ()
    {
        return wheelAngle;
    }

    // Update
    public void Update ()
    {
        // If the wheel is being held
        if (wheelBeingHeld)
        {
            // If the held finger is gone from the touches, this stays at zero and the angle is
            // measured from the screen corner.
            Vector2 touchPosition = Vector2.zero;
            // Scan through every touch
            for (int i = 0; i < Input.touches.Length; i ++)
            {
                // If the touch id equals with the finger id that's controlling the wheel
                if (Input.touches[i].fingerId == touchId)
                {
                    // Save the position
                    touchPosition = Input.touches[i].position;
                    
                    // If touch ends or is canceled
                    if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)
                    {
                        wheelBeingHeld = false;
                    }
                }
            }
            
            // Get the angle between two vectors
            float angle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
                        
            // Make sure the touch position isn't the same as the wheel center or is too close
            if(Vector2.Distance(touchPosition, wheelCenter) > 20.0f)
            {
                // Determine whether increasing or decreasing the angle
                if (touchPosition.x <= wheelCenter.x)
                    wheelAngle += angle - wheelTempAngle;
                else
                    wheelAngle -= angle - wheelTempAngle;
            }   
            
            // Clamp the angle
            if(wheelAngle > maximumAngle)
                wheelAngle = maximumAngle;
            
            else if(wheelAngle < -maximumAngle)
                wheelAngle = -maximumAngle;
            
            // Update the temporary angle                     
            wheelTempAngle = angle;
        }
        
        // If the wheel isn't being held
        else
        {    
            // Scan through every touch
            for (int t = 0; t < Input.touches.Length; t ++)
            {
                // If one of the touched just began
                if (Input.touches[t].phase == TouchPhase.Began)
                {
                    // Check if it's touched within the wheel's scope
                    if (wheelPosition.Contains (new Vector2 (Input.touches[t].position.x, Screen.height - Input.touches[t].position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle (Vector2.up, Input.touches[t].position - wheelCenter);
                        touchId = Input.touches[t].fingerId;
                    }
                }
            }
            
            // With no finger on it the wheel returns to 0 at wheelFreeSpeed degrees per second,
            // never going past zero.
            if(!Mathf.Approximately(0.0f, wheelAngle))
            {
                float deltaAngle = wheelFreeSpeed * Time.deltaTime;
                if(Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0.0f;
                    // Returning here skips the steerInput and visual update for this frame.
                    return;
                }
            
                if(wheelAngle > 0.0f) wheelAngle -= deltaAngle;
                else wheelAngle += deltaAngle;
            }
        }
        
        // Angle input [-1,1]
        steerInput = -wheelAngle / maximumAngle;
        
        // Rotate the GUI wheel
        Vector3 _rot = wheelGUI.localEulerAngles;
        // The NGUI sprite turns at most plus or minus 180 degrees, whatever maximumAngle is.
        _rot.z = wheelAngle / maximumAngle * 180;
        wheelGUI.localEulerAngles = _rot;
    }
    
    // OnGUI
    public void OnGUI ()
    {
        // Store the original GUI matrix, so other GUI component won't get affected by the matrix changes
        Matrix4x4 previousMatrix = GUI.matrix;
        
        // Rotate around pivot
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
        
        // Draw the wheel   
        GUI.DrawTexture(wheelPosition, wheelTexture);
        
        // Restore the original GUI matrix
        GUI.matrix = previousMatrix;
    }
}
