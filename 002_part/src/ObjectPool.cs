/*
 * Preallocates a fixed number of copies of one prefab at Awake. It hands them out and takes them
 * back by switching each copy's PoolObject inUse flag, parent and active state. Callers take
 * objects from GetFromPool and give them back through BackToPool.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
	// POOLED OBJECT
	public GameObject @object;
	public int total = 0;
		
	// POOLED CACHE
	public GameObject[] gos;
	public Transform[] tfs;
	public PoolObject[] scripts;

	// TEMP VARS
    private PoolObject newObj;
    private Transform tf;

	public virtual void Awake()
	{  
		// sizing arrays
		tf = transform;
		gos = new GameObject[total];
		tfs = new Transform[total];
		scripts = new PoolObject[total];

		for( int i = 0; i < total; i++ )
		{
			// fill arrays
			var go = (GameObject) Instantiate( @object );
			gos[i] = go;
			tfs[i] = go.transform;
			go.transform.parent = tf;
			
			// getting pool objects
			scripts[i] = go.GetComponent( typeof( PoolObject ) ) as PoolObject;
			scripts[i].pool = gameObject.GetComponent( typeof( ObjectPool ) ) as ObjectPool;
			scripts[i].enabled = false;
			go.SetActive( false );
		}
		
		// The template is destroyed once copied, so the pool cannot grow after Awake.
		Destroy( @object );
	}

	public virtual void Start(){}
	
	public virtual void ResetPool()
	{
		for( int i = 0; i < total; i++ )
		{
			BackToPool( scripts[i] );
		}
	}
		
	public virtual void BackToPool( PoolObject _obj )
	{
		// setting parent
		_obj.tf.parent = tf;

		// set position in pool origin
		_obj.tf.localPosition = Vector3.zero;
	
		// turn off object
		_obj.inUse = false;
		_obj.enabled = false;
		_obj.ResetObject();
		_obj.go.SetActive( false );
	}
	
	public virtual PoolObject GetFromPool()
	{
		// Scans linearly for the first free slot. For example, with total 3 and slots 0 and 1 in
		// use, slot 2 is returned. If every slot is in use, the result is null.
		for( int i = 0; i < total; i++ )
		{
			newObj = null;
			if( !scripts[i].inUse )
			{
				// get object from pool
				newObj = scripts[i];
				newObj.tf.parent = null;
				newObj.enabled = true;
				newObj.inUse = true;
				newObj.go.SetActive( true );
				break;
			}
		}

		// return gameObject
		return newObj;
	}
}
