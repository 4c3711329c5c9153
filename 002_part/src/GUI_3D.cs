/*
 * Anchors this object to a screen edge or the screen centre. It converts the chosen screen point
 * through cameraGUI into world space, then overwrites only the matching x or y of the object's
 * position. Start applies this once unless manualSet is true, and SetPos can be called again
 * later.
 */
using UnityEngine;

[System.Serializable]
public class GUI_3D: MonoBehaviour {
	public X posX;
	public Y posY;
	private float setX = 0;
	private float setY = 0;
	public bool manualSet = false;
	public Camera cameraGUI;
	private float origZ = 0;

	public virtual void Awake () {
	}
	
	public virtual void Start () {
		if(!manualSet)
			SetPos();

	}

	public virtual void  SetPos () {
		if (posX == X.none)
				setX = -1;
		if (posX == X.left)
				setX = 0;
		if (posX == X.center)
				setX = Screen.width / 2;
		if (posX == X.right)
				setX = Screen.width;
		if (posY == Y.none)
				setY = -1;
		if (posY == Y.bottom)
				setY = 0;
		if (posY == Y.center)
				setY = Screen.height / 2;
		if (posY == Y.top)
				setY = Screen.height;
		
		// -1 marks an axis left at none, so that world coordinate is kept. For example, center on
		// a 1280-wide screen gives setX 640 by integer division, and the point is taken at the
		// camera's near clip plane.
		if (setX != -1) {
			float worldX = cameraGUI.ScreenToWorldPoint (new Vector3 (setX, setY, cameraGUI.nearClipPlane)).x;
			Vector3 pos = transform.position;
			pos.x = worldX;
			transform.position = pos;
		}
		if (setY != -1) {
			float worldY = cameraGUI.ScreenToWorldPoint (new Vector3 (setX, setY, cameraGUI.nearClipPlane)).y;
			Vector3 pos = transform.position;
			pos.y = worldY;
			transform.position = pos;
		}
	
	}

}
