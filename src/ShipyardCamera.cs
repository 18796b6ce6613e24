/*
 * Orbits the camera around the position of GEInstantiateAircraft, which is captured once in Start,
 * while the camera keeps facing that object. The A and D keys turn it on the vertical axis, and a
 * Game Music object, if found, is moved to follow it.
 */
using UnityEngine;

public class ShipyardCamera : MonoBehaviour
{
	
	public Transform target;
	Vector3 point;
	private GameObject gGameMusic = null;


	private float speedMod = 5.0f;
	public float sensitivityX = 8.0f;
	public float sensitivityY = 8.0f;


	void Start()
	{
		target = GameObject.Find("GEInstantiateAircraft").transform; //assigning the object of focus to targeer
		point = target.transform.position;
		transform.LookAt(point);
		
		gGameMusic = GameObject.Find("Game Music");


	}
	
	void Update()
	{
		transform.LookAt(target);
		
		if(Input.GetKey(KeyCode.A))
		{
			// Turns 20 × speedMod, or 100, degrees per second; D uses the opposite axis to turn
			// the other way.
			transform.RotateAround(point, new Vector3(0.0f, 1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			transform.RotateAround(point, new Vector3(0.0f, -1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
		}

		
		if (gGameMusic != null) {
			gGameMusic.transform.position=transform.position;
			gGameMusic.transform.rotation = transform.rotation;
		}
	}


}
