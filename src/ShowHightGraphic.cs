using UnityEngine;
using System.Collections;

/// <summary>
/// Adds the high-quality ship effect and a repeating missile launch when that graphics setting is
/// on.
/// </summary>
public class ShowHightGraphic : MonoBehaviour {

	public GameObject ship=null;
	GameObject myshipEffect=null;
	public GameObject Explosion=null;


	public GameObject Missile = null; 
	public GameObject gInstantiateMissile = null; 
	private bool launchmissile=false;


	// Use this for initialization
	void Start () {

		if(GameDataCloud.getInstance().getConfigurationGraphicsHightActive()==1){
			myshipEffect = (GameObject)Instantiate (ship, transform.position, transform.rotation);	
		
			launchmissile=true;
			// ShowHightGraphics(true) later replaces this effect and this launch loop.
			StartCoroutine (WaitForShootMissile (5));
		}
	}


	private IEnumerator WaitForShootMissile(float seconds) {
		yield return new WaitForSeconds(seconds);
		
		// One missile every 5 seconds while launchmissile stays true; each is destroyed 5 seconds
		// after launch.
		GameObject newMissile = (GameObject)Instantiate (Missile, gInstantiateMissile.transform.position, gInstantiateMissile.transform.rotation);	 
		// Keeps the new missile from colliding with the launch point's collider.
		Physics.IgnoreCollision (gInstantiateMissile.GetComponent<Collider> (),newMissile.GetComponent<Collider> ());
		newMissile.GetComponent<Rigidbody>().AddForce(gInstantiateMissile.transform.forward * 1000 * 5); 
		Destroy(newMissile,5);
		
		// Checked only after a shot, so clearing the flag still lets one pending missile fire.
		if (launchmissile) {
			StartCoroutine (WaitForShootMissile (5));
		}
	}


	public void ShowHightGraphics(bool status){
	
		if (status) {
			// An effect or a launch loop left from before is replaced, so there is only one of each.
			Destroy(myshipEffect);
			StopAllCoroutines();
			myshipEffect = (GameObject)Instantiate (ship, transform.position, transform.rotation);	
			
			launchmissile = true;
			StartCoroutine (WaitForShootMissile (5));
		} else {
			
	
			Destroy(myshipEffect);
			launchmissile=false;
		}
	}
}
