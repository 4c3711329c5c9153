/*
 * Escape sends Retry to the Director, and ChangeToEcho swaps two shaders back and forth on the
 * shared materials of every active renderer. HideLand toggles land on and off. SwitchShaders swaps
 * a bumped-specular shader for a vertex-lit one on the macOS player.
 */
using UnityEngine;

[System.Serializable]
public class _DEV : MonoBehaviour
{
    /// <summary>
    /// Holds 0 or 1 and is shared by ChangeToEcho and SwitchShaders, so a call to one flips the
    /// direction the other takes next.
    /// </summary>
    private int shader;

    public void Update ()
    {
        // Retry with Escape key
        if (Input.GetKeyDown ("escape"))
        {
            // SendMessage calls, by name, any method named Retry on the Director's game object.
            Director.dir.SendMessage ("Retry");
        }
    }
    
    public void ChangeToEcho ()
    {
        Renderer[] level;
        Renderer l;
        int i = 0;
        
        if (shader == 0)
        {
            shader = 1;
            
            // FindObjectsOfType returns only active objects, so inactive renderers keep their
            // shader.
            level = FindObjectsOfType (typeof (Renderer)) as Renderer[];
    
            foreach (Renderer _level in level)
            {
                l = _level;
                
                for (i = 0; i < l.sharedMaterials.Length; i ++)
                {
                    // Changing a shared material changes it for every renderer that uses it.
                    if (l.sharedMaterials[i].shader.name == "Mobile/VertexLit (Only Directional Lights)")
                    {
                        l.sharedMaterials[i].shader = Shader.Find ("echoLogin/Light/10-Fastest");
                    }
                }
            }
        }

        else if (shader == 1)
        {
            shader = 0;
        
            level = FindObjectsOfType (typeof (Renderer)) as Renderer[];
    
            foreach (Renderer _level in level)
            {
                l = _level;
                
                for (i = 0; i < l.sharedMaterials.Length; i ++)
                {
                    if (l.sharedMaterials[i].shader.name == "echoLogin/Light/10-Fastest")
                    {
                        l.sharedMaterials[i].shader = Shader.Find ("Mobile/VertexLit (Only Directional Lights)");
                    }
                }
            }
        }
    }

    public GameObject land;
    
    public void HideLand ()
    {
        if (land.activeSelf)
        {
            land.SetActive (false);
        }
        else
        {
            land.SetActive (true);
        }
    }

    public void SwitchShaders ()
    {
        // On any other platform nothing happens and the flag stays as it is.
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            Renderer[] level;
            Renderer l;
            int i = 0;
            
            if (shader == 0)
            {
                shader = 1;
                // Find all object with renderers
                level = FindObjectsOfType (typeof (Renderer)) as Renderer[];
        
                foreach (Renderer _level in level)
                {
                    l = _level;
                    
                    for (i = 0; i < l.sharedMaterials.Length; i ++)
                    {
                        if (l.sharedMaterials[i].shader.name == "Mobile/Bumped Specular (1 Directional Light)")
                        {
                            l.sharedMaterials[i].shader = Shader.Find ("Mobile/VertexLit (Only Directional Lights)");
                        }
                    }
                }
            }
            
            else if (shader == 1)
            {
                // With the flag at 1 this call only clears it; the next call swaps shaders again.
                shader = 0;
            }
        }
    }
}
