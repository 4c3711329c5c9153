/*
 * Per-object pool bookkeeping: the owner pool, a cached transform and object, an id, and in-use
 * and collected flags.
 */
using UnityEngine;

[System.Serializable]
public class PoolObject : MonoBehaviour
{
    public ObjectPool pool;
    public Transform tf;
    public GameObject go;
    public PoolObject script;
    
    public int id;
    public bool inUse;
    public bool collected;
    
    public void ResetObject ()
    {
    }
}
