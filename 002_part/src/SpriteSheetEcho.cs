/*
 * Animates a sprite sheet by writing a column and row index pair into the material's _echoUV
 * vector on a repeating timer, optionally turning to face the object named MainCamera at each
 * step.
 */
using UnityEngine;

[System.Serializable]
public class SpriteSheetEcho : MonoBehaviour
{
    public bool     playRightAway = true;
    public bool     lookAtCam;
    public float    res = 512;
    public float    cellWidth = 64;
    public float    cellHeight = 64;
    public float    frameRate = 0.04f;
    
    private float dimX;
    private float dimY;
    private float cellW;
    private float cellH;
    private float cellsX;
    private Vector2 offset;
    private Material mat;
    private Transform tf;
    
    public void Awake ()
    {
        tf = transform;
        mat = GetComponent<Renderer>().material;
        dimX = GetComponent<Renderer>().material.mainTexture.width;
        dimY = GetComponent<Renderer>().material.mainTexture.height;
        cellW = 1;
        cellH = 1;
        // Cells per row, for example 512 / 64 = 8; the same count is used for rows.
        cellsX = res / cellWidth;
        
        offset.x = cellsX;
        offset.y = cellsX;
        
        mat.SetVector("_echoUV", new Vector4(offset.x,offset.y,0,0));
        
        if (playRightAway)
        {
            StartAni();
        }
        else
        {
            enabled = false;
        }
    }
    
    public void StartAni ()
    {
        if (!IsInvoking ("NextFrame"))
        {
            // The first frame comes almost at once, then one every frameRate seconds; for example
            // 0.04 gives 25 frames a second.
            InvokeRepeating ("NextFrame", 0.001f, frameRate);
            enabled = true;
        }
    }
    
    public void StopAni ()
    {
        CancelInvoke();
        enabled = false;
    }
    
    public void NextFrame ()
    {
        // Look at camera
        if (lookAtCam)
        {
            tf.LookAt (GameObject.Find ("MainCamera").transform);
        }
    
        offset.x = offset.x + cellW;
        
        // With 8 cells, (7,3) steps to (0,2), and (7,0) steps to (0,-1), which the next check
        // wraps to (0,7); the starting (8,8) likewise shows (0,7) first.
        if (offset.x > cellsX - 1)
        {
            offset.x = 0;
            offset.y = offset.y - cellH;
        }
        
        if (offset.y < 0)
        {
            offset.y = cellsX - 1;
        }
        
        mat.SetVector("_echoUV", new Vector4(offset.x, offset.y, 0, 0));
    }
}
