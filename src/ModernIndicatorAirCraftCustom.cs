/*
 * Draws the green cockpit HUD when Mode is Cockpit: the crosshair at screen centre plus its
 * offset, enemy markers, a horizon line and pitch ladder turned with the aircraft's roll, and its
 * speed as text. Third and None draw nothing. The camera controller sets Mode to Cockpit when its
 * second camera is chosen.
 */
using UnityEngine;

public class ModernIndicatorAirCraftCustom : IndicatorAircraftCustom {
	
	public Texture2D HlineTexture;
	public Texture2D HlineStepTexture;
	
	void OnGUI(){
		 if (Show){
			GUI.color = Color.green;		
			switch(Mode){
			
			 case NavModeAircraftCustom.Third:
				break;
							
			 case NavModeAircraftCustom.Cockpit:
			 	if (Crosshair_in){
			 		GUI.DrawTexture(new Rect(Screen.width /2 - Crosshair_in.width /2 + CrosshairOffset.x, Screen.height /2 - Crosshair_in.height /2  + CrosshairOffset.y, Crosshair_in.width , Crosshair_in.height ),Crosshair_in);
			 	}
			 	
			 	DrawNavEnemy();
			 	
			 	// RotateAroundPivot changes GUI.matrix, so it is saved here and restored before
			 	// the label so the text stays level.
			 	Matrix4x4 p = GUI.matrix;
				GUIUtility.RotateAroundPivot(geAircraftPlayer.transform.rotation.eulerAngles.z, new Vector2(Screen.width / 2, Screen.height / 2));
				
				//draw HLine
				if(HlineTexture){
					GUI.DrawTexture(new Rect(Screen.width / 2 - HlineTexture.width / 2, Screen.height / 2 - HlineTexture.height / 2, HlineTexture.width, HlineTexture.height), HlineTexture);		
				}
				
				if(HlineStepTexture){
					// The texture window shifts by 0.05 per unit of altitude and spans five
					// texture heights, so the ladder scrolls as the aircraft climbs; at y 100 the
					// offset is 5.
					GUI.DrawTextureWithTexCoords(new Rect(Screen.width / 2 - HlineStepTexture.width / 2, Screen.height / 2 - 200, HlineStepTexture.width, 400),
																						HlineStepTexture,
					   new Rect(1,1 * geAircraftPlayer.transform.position.y * 0.05f,1,5));	
				}
				
			 	GUI.matrix = p;
			 	
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				
				
				GUI.Label(new Rect((Screen.width /2) - 170 , Screen.height /2 - 150, 400, 30), geAircraftPlayer.rigidbody.velocity.magnitude.ToString());
				break;
			
			 case NavModeAircraftCustom.None:
				break;
			}
		}		 
	}
}
