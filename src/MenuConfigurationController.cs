/*
 * Drives the configuration panel: it shows and toggles the sound and high-graphics settings and
 * opens a credits alert. Start reads the stored flags from the GameDataCloud singleton, paints the
 * two toggle buttons to match, and hands this GameObject to each button's
 * MenuConfigurationControllerButton so their clicks come back to onClick. Each button's background
 * sprite name serves as its on/off state: onClick reads it to decide which way to flip, then
 * writes the new value to GameDataCloud and persists it through ManagerPlayerPrefs. Start must run
 * before any click, because it fills the singleton fields that onClick uses.
 */
using UnityEngine;


public class MenuConfigurationController : MonoBehaviour
{
	
	//se lanza en el onclick del botonoptionmenu MenuConfigurationControllerbutton si esta puesto el script allí
	public enum ActionButton {changeconfigurationsound=1,changeconfigurationhightgraphics=2, credits=3};

	/// <summary>
	/// Serializable so the inspector can fill these scene references; Start calls GetComponent on
	/// the sound, graphics and credits buttons, so each of those must be assigned in the scene.
	/// </summary>
	[System.Serializable]
	public class  PaqueteReferencesDaikonMenuConfiguration
	{
	   public dfButton ButtonConfigurationSound;
	   public dfButton ButtonConfigurationHightGraphics;
	   public dfButton ButtonCredits;
	   public dfButton PanelCreditsButtonClose;
	   public ShowHightGraphic cShowHightGraphic;
	}
	
	public PaqueteReferencesDaikonMenuConfiguration referencesDaikonMenuConfiguration;
	
	//////////////
	/// otros referencias web service system y demás.....
	////////////////
	private GameDataCloud gGameDataCloud;
	/// <summary>
	/// Both singletons are fetched in Start; onClick writes a setting to GameDataCloud first and
	/// then calls SaveData here to persist it.
	/// </summary>
	private ManagerPlayerPrefs gManagerPlayerPrefs;
	//control de sonido
	private GameObject gamemusicmenu;
	
	// Use this for initialization
	void Start ()
	{
		gGameDataCloud = GameDataCloud.getInstance();
		gManagerPlayerPrefs = ManagerPlayerPrefs.getInstance();
		
		//configurar labels si el sonido es 1 on si es 0 off
		if(gGameDataCloud.getConfigurationGraphicsHightActive()==1){
		   // Reached only when the stored graphics flag is 1, which turns the button green with ON
		   // text; otherwise it keeps the sprite and text it has in the scene, and onClick later
		   // reads that as the current state.
		   if(referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics!=null)
			   referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.BackgroundSprite = "boton menu verde";
			referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.Text = "ON";
		}
                  
		// Mirror case for sound: only a stored 0 repaints the button red with OFF, so a button
		// left green in the scene means sound is on.
		if(gGameDataCloud.getConfigurationSoundActive()==0){
				if(referencesDaikonMenuConfiguration.ButtonConfigurationSound!=null)  
					referencesDaikonMenuConfiguration.ButtonConfigurationSound.BackgroundSprite = "boton menu rojo";
				referencesDaikonMenuConfiguration.ButtonConfigurationSound.Text="OFF";
		}
		                  
		// Each button gets this GameObject as its MenuConfiguration target, so its OnMouseDown can
		// find this component and call onClick with its own ActionButton value.
		referencesDaikonMenuConfiguration.ButtonConfigurationSound.GetComponent<MenuConfigurationControllerButton>().MenuConfiguration = this.gameObject;
		referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.GetComponent<MenuConfigurationControllerButton>().MenuConfiguration = this.gameObject;
		referencesDaikonMenuConfiguration.ButtonCredits.GetComponent<MenuConfigurationControllerButton>().MenuConfiguration = this.gameObject;
		
			 //control de sonido
		 gamemusicmenu = GameObject.Find("Game Music");
	}
	
	// Update is called once per frame
	void Update ()
	{
	   
	}
	
	/// <summary>
	/// Receives an ActionButton value as an int. For the two toggles, the current background sprite
	/// name is the state: red flips to green with ON and stores 1, and green flips to red with OFF
	/// and stores 0. A sprite with any other name matches neither test, so nothing changes.
	/// Example: the sound button shows red; a click makes it green with ON, stores flag 1, saves,
	/// and resumes the music.
	/// </summary>
	public void onClick(int actionbutton)
	{
		switch(actionbutton)
		{
		
		case (int) MenuConfigurationController.ActionButton.changeconfigurationsound:
			
			// Tested before the green case, and the branch returns at once, so one click flips the
			// setting only once; without the return, the green test would see the new sprite and
			// flip it straight back.
			if(referencesDaikonMenuConfiguration.ButtonConfigurationSound.BackgroundSprite.Equals("boton menu rojo"))
			{
				referencesDaikonMenuConfiguration.ButtonConfigurationSound.BackgroundSprite = "boton menu verde";
				referencesDaikonMenuConfiguration.ButtonConfigurationSound.Text="ON";
				gGameDataCloud.setConfigurationSoundActive(1);
				// The music object was found by name in Start and may be absent from the scene;
				// turning sound on resumes it with Play.
				if(gamemusicmenu!=null)
				   gamemusicmenu.audio.Play();		
				gManagerPlayerPrefs.SaveData();
				return;
			}
			
			if(referencesDaikonMenuConfiguration.ButtonConfigurationSound.BackgroundSprite.Equals("boton menu verde"))
			{
				referencesDaikonMenuConfiguration.ButtonConfigurationSound.BackgroundSprite = "boton menu rojo";
				referencesDaikonMenuConfiguration.ButtonConfigurationSound.Text = "OFF";
				gGameDataCloud.setConfigurationSoundActive(0);
				gManagerPlayerPrefs.SaveData();	
				// Turning sound off pauses the music rather than stopping it, and this happens
				// after the setting is already saved.
				if(gamemusicmenu!=null)
				   gamemusicmenu.audio.Pause();   
				return;
			}
			break;
			
		case (int) MenuConfigurationController.ActionButton.changeconfigurationhightgraphics:
			
			// Same sprite-driven toggle as sound, but this one only stores and saves the flag;
			// nothing here changes rendering.
			if(referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.BackgroundSprite.Equals("boton menu rojo"))
			{
				referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.BackgroundSprite = "boton menu verde";
				referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.Text = "ON";
				gGameDataCloud.setConfigurationGraphicsHightActive(1);
				gManagerPlayerPrefs.SaveData();
				return;
			}
			
			if(referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.BackgroundSprite.Equals("boton menu verde"))
			{
				referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.BackgroundSprite = "boton menu rojo";
				referencesDaikonMenuConfiguration.ButtonConfigurationHightGraphics.Text = "OFF";
				gGameDataCloud.setConfigurationGraphicsHightActive (0);
				gManagerPlayerPrefs.SaveData();
				return;
			}
			break;
			
		case (int) MenuConfigurationController.ActionButton.credits:
			// Shows the credits text through the AlertController on the referenced close-button
			// object; no setting changes.
			referencesDaikonMenuConfiguration.PanelCreditsButtonClose.GetComponent<AlertController>().ShowAlert(
				"Credits",
				"Sounds: \n" +
				"http://www.freesound.org\n\n"+
				"Authors:\n"+
				"Sound Author One\n"+
				"Sound Author Two\n"+
				"http://www.sound-author-two.example\n\n"+
				"Sound Author Three\n"+
				"Sound Author Four\n"+
				"Sound Author Five\n"+
				"Sound Author Six  \n"+				              
				"License: \n"+
				"http://creativecommons.org/licenses/by/3.0/ \n\n"+			              
				"Models 3D and Pictures:\n"+
				"http://www.turbosquid.com/\n"+			              
				"License:\n"+
				"http://support.turbosquid.com/entries/31030006-Royalty-Free-License?locale=1");	
			break;
		}
	}
}
