/*
 * Tints the object's material red in ShowBlock and white in HideBlock; its Unity event callbacks
 * are empty.
 */
using UnityEngine;

public class BlockController : MonoBehaviour {


	void Start () {
	
	}


	void Update () {	
		
	}
	
	void OnTriggerEnter(Collider other) {
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
	}

	
	public void ShowBlock(){
		gameObject.renderer.material.color = Color.red;		
	}
	public void HideBlock(){
		gameObject.renderer.material.color = Color.white;		
	}
}
