/*
 * Rotates the object each frame about its Y and/or Z axis at spinSpeed degrees per second;
 * SetOrigState restores the world rotation captured in Awake.
 */
using UnityEngine;

[System.Serializable]
public class Spin : MonoBehaviour
{
    public float    spinSpeed = 250;
    public bool     startDisabled;
    public bool     X;
    public bool     Y = true;
    public bool     Z;
    
    private Transform     tf;
    private Quaternion    origRot;
    
    public void Awake ()
    {
        tf = transform;
        origRot = transform.rotation;
        
        if (startDisabled)
        {
            // Turning the component off stops Update, so the object stays still until something
            // enables it.
            enabled = false;
        }
    }   
    
    public void Update ()
    {
        if (Y)
        {
            // For example, spinSpeed 250 at 60 frames a second adds about 4.2 degrees per frame;
            // eulerAngles reads back in the range 0 to 360, so the angle never grows without
            // bound.
            float inputAngle = tf.rotation.eulerAngles.y + spinSpeed * Time.deltaTime;
            Quaternion newRot = tf.rotation;
            Vector3 eulerAngles = newRot.eulerAngles;
            eulerAngles.y = inputAngle;
            newRot.eulerAngles = eulerAngles;
            tf.rotation = newRot;
        }
        if (Z)
        {
            float inputAngle2 = tf.rotation.eulerAngles.z + spinSpeed * Time.deltaTime;
            Quaternion newRot2 = tf.rotation;
            Vector3 eulerAngles2 = newRot2.eulerAngles;
            eulerAngles2.z = inputAngle2;
            newRot2.eulerAngles = eulerAngles2;
            tf.rotation = newRot2;
        }
    }
    
    public void SetOrigState ()
    {
        transform.rotation = origRot;
    }
}
