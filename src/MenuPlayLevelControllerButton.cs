/*
 * Level-select button. Start and RefresView set its label and show a locked sprite when Level is
 * above the level reached in GameDataCloud. On a click, it first checks the free-build limit, then
 * plays the level only if it is unlocked.
 */
using UnityEngine;

public class MenuPlayLevelControllerButton : MonoBehaviour
{
	
	public int Level;
	private dfButton cdfbutton;
	
		// Use this for initialization
	void Start ()
	{
		cdfbutton =this.GetComponent<dfButton>();
		RefresView();
	}
	
	public void OnMouseDown()
	{
		
		// In the free build, Android, Windows Phone and the Windows editor allow levels up to
		// level6, and every other platform allows up to level4; any level beyond that shows the
		// purchase alert.
		if (        Application.platform == RuntimePlatform.Android 
		     || Application.platform == RuntimePlatform.WP8Player
			|| Application.platform == RuntimePlatform.WindowsEditor) 
		{
			if(SystemConfig.getInstance().getAppFree() && Level>(int)LevelSelection.Levels.level6){
				Camera.main.GetComponent<MenuController>().ShowAlertAppBuy();
				return;
			}
		}else{
			if(SystemConfig.getInstance().getAppFree() && Level>(int)LevelSelection.Levels.level4){
				Camera.main.GetComponent<MenuController>().ShowAlertAppBuy();
				return;
			}
		}
		
		// A locked level does nothing when clicked.
		if(Level <= GameDataCloud.getInstance().getLevel()){
		   Camera.main.GetComponent<MenuController>().onClickPlayLevel(Level);
		}
	}
	
	public void RefresView()
	{
		// Level -1, which onClickPlayLevel treats as the tutorial, keeps its scene text and
		// sprite.
		if(Level != -1)
		{
		  cdfbutton.Text = "Level " + Level;
		  
		   if(Level <= GameDataCloud.getInstance().getLevel()){
			 cdfbutton.BackgroundSprite = "boton menu marron";
		   }else{
			 cdfbutton.BackgroundSprite = "boton menu marron candado";
		   }
		}
	}
}
