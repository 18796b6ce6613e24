using UnityEngine;

public class GUIMenu : MonoBehaviour {
	
	/// <summary>
	/// Ship slots assigned in the Inspector.
	/// </summary>
	public GameObject myship1;
	public GameObject myship2;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){
		
	}
}
