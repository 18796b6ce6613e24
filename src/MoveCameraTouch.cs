using UnityEngine;

/// <summary>
/// Spins the object about its vertical axis while it is dragged.
/// </summary>
public class MoveCameraTouch: MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	// Use this for initialization
	void Start () {
	}

	void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// Keeps the grab offset so the drag is measured from where the press landed, at the
		// object's screen depth.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Debug.Log ("OnMouseDown");
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);	
		Debug.Log ("OnMouseDrag");
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// Turns by the dragged world x, measured from the object, times -0.5 each frame, so the
		// spin rate grows with drag distance and a pointer held still does not turn it.
		transform.Rotate(0f,(curPosition.x - transform.position.x) * -0.5f,0f); 
	}


		
}
