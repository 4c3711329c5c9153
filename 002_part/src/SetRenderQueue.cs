/*
 * On Awake, sets the shared material's render queue, which affects every renderer using that
 * material.
 */
using UnityEngine;

[System.Serializable]
public class SetRenderQueue : MonoBehaviour
{
    public int queue;
    
    public void Awake ()
    {
        GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
    }
}
