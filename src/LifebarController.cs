/*
 * Draws a 256-by-32 pixel energy bar centred at the top of the screen. The energy is a static
 * fraction from 0 to 1 that other code changes through the static methods, in points out of 100.
 * Awake resets it to full each time the component loads.
 */
using UnityEngine;

public class LifebarController : MonoBehaviour {
    
    public Texture2D bgImage;
    public Texture2D fgImage;
	private float width = 256;
	
	static public float playerEnergy = 1.0f;
	
	void Awake () {
		playerEnergy = 1.0f;
	}
	
	
	void OnGUI () {
    	// Draw the background image
    
    	GUI.BeginGroup (new Rect ((Screen.width-256)/2, 0, 256, 32));
   
    	GUI.Box (new Rect (0,0, width, 32), bgImage);
     	// The foreground group is clipped to energy times 256 pixels, so 0.4 shows 102 pixels.
     	int cenergy = (int)(playerEnergy * 256);
		
		GUI.BeginGroup (new Rect (0, 0, cenergy, 32));
		
			GUI.Box (new Rect (0,0, width, 32), fgImage);
		GUI.EndGroup ();
	
		GUI.EndGroup ();

		
	}
	
	static public void AddLife (int points) {
    	float lifePoints = points / 100f;
    	if (((playerEnergy+lifePoints) > 1.0f)) {
    		playerEnergy = 1.0f;
    	}
    	else {
    		playerEnergy += lifePoints;
    	}
	}
	
	static public void SubstractLife (int points) {
    	float lifePoints = points / 100f;
    	if (((playerEnergy-lifePoints) < 0.0f)) {
    		playerEnergy = 0.0f;
    	}
    	else {
    		playerEnergy -= lifePoints;
    	}
    
    	Debug.Log("Life: "+playerEnergy);
	}
	
	static public int GetLife () {
    	return (int)(playerEnergy *100);
	}
	
	static public void Restart () {
    	playerEnergy=1;
	}
}
