/*
 * Cycles a list of camera objects so that only the selected entry's camera and audio listener stay
 * enabled, and sets the indicator mode on the same object to match. Start makes the first call,
 * moving the index from -1 to 0; later calls come from the flight controller's buttons and keys.
 */
using UnityEngine;

public class AircraftCameraControllerCustom : MonoBehaviour {

	public GameObject[] myListCameras;
	private int indexCamera = -1;

	void Start () {
		SwitchCameras();
	}
	
	public void SwitchCameras () {
		
		indexCamera++;
		
		// Third is the default for every entry; only index 1 switches to Cockpit below.
		GetComponent<ModernIndicatorAirCraftCustom>().Mode = NavModeAircraftCustom.Third;
		
		if(indexCamera >= myListCameras.Length){
			indexCamera = 0;
		}
		
		for(int i=0; i< myListCameras.Length; i++){
						
			if(myListCameras [i] && myListCameras [i].camera){
				myListCameras [i].camera.enabled = false;
			}
			
			if(myListCameras [i] && myListCameras[i].GetComponent<AudioListener>()){
				myListCameras [i].GetComponent<AudioListener>().enabled = false;
			}
		}
		
		if(myListCameras [indexCamera]){
			
			if(myListCameras [indexCamera] && myListCameras [indexCamera].camera){
				myListCameras [indexCamera].camera.enabled = true;
			}
			
			if(myListCameras [indexCamera] && myListCameras [indexCamera].GetComponent<AudioListener>()){
				myListCameras [indexCamera].GetComponent<AudioListener>().enabled = true;
			}
			
			if(indexCamera == 1){
				
				GetComponent<ModernIndicatorAirCraftCustom>().Mode = NavModeAircraftCustom.Cockpit;
				
			}
			
		}
	}
	
	public Camera GetActualCamera () {
		return myListCameras [indexCamera].GetComponent<Camera>();
	}
	
}
