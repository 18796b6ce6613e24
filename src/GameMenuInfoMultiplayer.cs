/*
 * Draws the heads-up display for a two-player match and steers the match screens from OnGUI each
 * frame. Start caches the GameController and GameMultiplayer singletons and sizes fonts to the
 * screen. OnGUI then draws the player's score, a mm:ss timer, a life bar and the rival's avatar,
 * name and score. It then picks a screen from two GameMultiplayer flags: connecting (game paused),
 * playing (game running, rival avatar loaded once) or finished (score sent once, win or loss
 * shown, game paused). The static ShowMenu flag is raised while the in-game menu overlay is open
 * and cleared by every button that closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameMenuInfoMultiplayer : MonoBehaviour
{
	public GUIText Score;
	public GUIText Life;
	public GUIStyle labelScores;
	public GUIStyle labelScoresRival;
	public GUIStyle labelUserRival;
	public GUISkin ScoreStyle;
	public Texture2D header;
	public Texture2D bgImage;
	public Texture2D fgImage;
	public int fontSize = 10;
	public int fontSizeDataRival = 20;

	/// <summary>
	/// Screen aspect ratio, used to scale menu font sizes; at 1920x1080 it is about 1.78, so a
	/// button font of 8 becomes 14.
	/// </summary>
	private float scaleFactorScreenMenu;	
	public GUISkin GuiSkinGameMenuButton;
	public GUISkin GuiSkinGameMenuLabel;
	public GUISkin GuiSkinGameUserRivalLabel;
	public GUISkin GuiSkinGameUserScoreLabel;
	public GUISkin GuiSkinGameMenuButtonExit;
	public GUIStyle GuiStyleGameMenuButton;
	public GUIStyle GuiStyleGameMenuLabel;
	public GUIStyle GuiStyleGameUserRivalLabel;
	public GUIStyle GuiStyleGameUserScoreLabel;
	public GUIStyle GuiStyleGameMenuButtonExit;
	public int fontSizeGameUserScoreLabel = 50;
	public int fontSizeGameUserRivalLabel = 50;
	public int fontSizeGameMenuLabel = 8;
	public int fontSizeGameMenuButton = 8;
	public Texture2D TextureGameMenuBackground;
	private bool ShowScreenMenu = false;
	/// <summary>
	/// Set to true each frame ScreenGameMenu draws, and reset by the Exit, Back and Cancel buttons;
	/// being static, other classes can read it.
	/// </summary>
	public static bool ShowMenu = false; // show menu app
	public Texture2D TextureAvatarRival;
	private CallJava callJava;
	private GameObject gamemusicmenu;
	
	private GameMultiplayer gGameMultiplayer;
	private GameController gGameController;
	/// <summary>
	/// Makes sure LoadImageUser is started at most once per scene, even though OnGUI runs many
	/// times per frame.
	/// </summary>
	private bool load_data_player = false;
	/// <summary>
	/// Vertical pixel offset for the HUD groups; it stays 0 unless Start finds a free Android
	/// build.
	/// </summary>
	private int admobandroid = 0;
	private int admobandroidmenu = 0;
	private Matrix4x4 OldMatrix;
	/// <summary>
	/// Uniform scale from a 1920-wide reference layout, so most hard-coded rectangles below are in
	/// 1920-wide units.
	/// </summary>
	private Vector3 GUIsF;
	private float sWidth;
	private float guiRatio;
	public GUIStyle progress_empty;
	public GUIStyle progress_full;
		
	void Start ()
	{	

		gGameController = GameController.getInstance();
		gGameMultiplayer = GameMultiplayer.getInstance();
				
		gamemusicmenu = GameObject.Find("Game Music");
		if (gamemusicmenu != null) {
			gamemusicmenu.audio.Stop();
		}
	
		scaleFactorScreenMenu = (float) Screen.width/(float) Screen.height;
		
		GuiStyleGameMenuButton = GuiSkinGameMenuButton.GetStyle("button");
		GuiStyleGameMenuButton.fontSize  = (int)(fontSizeGameMenuButton*scaleFactorScreenMenu);
		
		GuiStyleGameUserRivalLabel = GuiSkinGameUserRivalLabel.GetStyle("label");
		GuiStyleGameUserRivalLabel.fontSize  = (int)(fontSizeGameUserRivalLabel*scaleFactorScreenMenu);

		GuiStyleGameMenuButtonExit = GuiSkinGameMenuButtonExit.GetStyle("button");
		GuiStyleGameMenuButtonExit.fontSize  = (int)(fontSizeGameMenuButton*scaleFactorScreenMenu);					
	
		// Score font scales with screen height over header texture width; a height of 1080 and a
		// 540-wide header give a factor of 2, so size 10 becomes 20.
		var scaleFactorScore = (float) (Screen.height) /(float) (header.width);
		labelScores = ScoreStyle.GetStyle("Label");
		labelScores.fontSize  = (int)(fontSize*scaleFactorScore);	

	    sWidth = Screen.width;
		// A 1280-wide screen gives 1280/1920 ≈ 0.667, so a 315-unit button is drawn about 210
		// pixels wide.
		guiRatio = (sWidth/1920);
		GUIsF = new Vector3(guiRatio,guiRatio, 1);	
		
		
		// Android bridge to GooglePlayGameServices
		GameObject objGameCenterAndroid = GameObject.Find ("GameCenterAndroid");
        if(objGameCenterAndroid != null) {          
           callJava = objGameCenterAndroid.GetComponent<CallJava>();   
        }
	
		if (Application.platform == RuntimePlatform.Android && SystemConfig.getInstance ().getAppFree ()) {	
			// Reserves 10% of the screen height at the top, for example 108 pixels on a 1080-high
			// screen; the HUD groups start below it.
			admobandroid = (int)(Screen.height * 0.1f);	
			// Pushes the Menu button 150 reference units down in its scaled space.
			admobandroidmenu = 150;				
		}		

	}
	
	void Update ()
	{
	}
	
	
	
	/// <summary>
	/// Coroutine that builds an image request from the rival's player id, waits for the download
	/// and then stores the result as the rival avatar; until it finishes, TextureAvatarRival keeps
	/// its earlier value.
	/// </summary>
	IEnumerator LoadImageUser() {
			
		
		string urlplayer =  "https://plus.google.com/s2/photos/profile/"+gGameMultiplayer.getPlayerRival().getPlayer_id()+"?sz=100";
		
		Debug.Log("LoadImageUser "+urlplayer);
		
		WWW www = new WWW(urlplayer);      
        yield return www;      
        TextureAvatarRival = www.texture;		
	}
						
		
	void OnGUI()
	{
		
		// Saved so the scaled matrices used for the rival panel and Menu button can be undone
		// before the full-screen overlays are drawn.
		OldMatrix = GUI.matrix;			
		
		GUI.BeginGroup(new Rect(0,admobandroid, Screen.width,Screen.height));	
			GUI.DrawTexture(new Rect(0, 0, Screen.width*0.25f, Screen.height*0.105f),  header, ScaleMode.StretchToFill);	
			GUI.Label( new Rect(0, 2 , Screen.width*0.20f, Screen.height*0.05f),"Score: "+gGameMultiplayer.getPlayerOwnerUser().getPlayer_score(), labelScores);
			
			// The timer value is in seconds; 125 gives minutes 2 and seconds 5, shown as 02:05.
			int seconds = gGameMultiplayer.getGCMultiplayerTime() % 60;
			int minutes = gGameMultiplayer.getGCMultiplayerTime()  / 60; 
			string scorestimerun = string.Format("{0:00}:{1:00}",minutes, seconds);				
			GUI.Label( new Rect(0, Screen.height*0.05f , Screen.width*0.20f, Screen.height*0.05f),"Timer: "+scorestimerun, labelScores);
		GUI.EndGroup();
		
		// Barra de vida life
		GUI.BeginGroup(new Rect(Screen.width/2-Screen.width*0.25f,admobandroid, Screen.width*0.5f, Screen.height*0.1f),bgImage,progress_empty);
			// Draws the full-width bar background; the clipping group below shows the foreground
			// only up to the life fraction.
			GUI.Box(new Rect(0,0, Screen.width*0.5f, Screen.height*0.1f),bgImage, progress_full);
			// Fraction of life left times half the screen width.
			// Example: life 30 of 100 on a 1920-wide screen gives 0.3 * 960 = 288 pixels.
			float LengthBar = GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart()*Screen.width*0.5f;
			// A group clips everything drawn inside it, so the full-width fgImage box shows only
			// LengthBar pixels.
			GUI.BeginGroup(new Rect(0,0, LengthBar, Screen.height*0.1f));
			GUI.Box(new Rect(0,0, Screen.width*0.5f, Screen.height*0.1f), fgImage, progress_full);
			GUI.EndGroup();
		GUI.EndGroup();	
			
			
		// Show Rival Avatar data
			
		// GUI user Rival
		GUI.matrix = Matrix4x4.TRS(new Vector3( (1350*GUIsF.x), GUIsF.y *500, 0 ), Quaternion.identity, GUIsF);  
		// Drawn under a matrix that moves the origin to (1350, 500) reference units, so these
		// rectangles sit on the right side of the screen at any resolution.
		GUI.DrawTexture(new Rect(0, 300, 400, 150),  header, ScaleMode.StretchToFill);	
		GUI.DrawTexture(new Rect(300, 300, 350, 150),  TextureAvatarRival, ScaleMode.ScaleToFit, true, 0);		
		
		string player_display_name = string.Empty;
		if ( gGameMultiplayer.getPlayerRival().getPlayer_display_name() != null ) {
			// Cuts long names to 15 characters; a 20-character name shows only its first 15, and a
			// shorter name is kept whole.
			player_display_name = gGameMultiplayer.getPlayerRival().getPlayer_display_name().Substring(0,Mathf.Min(gGameMultiplayer.getPlayerRival().getPlayer_display_name().Length,15));
		}
				
		GUI.Label( new Rect(10, 320 , 0, 50),player_display_name, labelUserRival);
		GUI.Label( new Rect(10, 380 , 350, 50),gGameMultiplayer.getPlayerRival().getPlayer_score()+"", labelScoresRival);
			
		// Botao Menu no canto superior direito	
		GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - (200*GUIsF.x), GUIsF.y-(Screen.height*0.02f), 0), Quaternion.identity, GUIsF);  
		// The click only sets a flag, which keeps the overlay open on later frames until Back or
		// Exit clears it.
		if (GUI.Button(new Rect(0, admobandroidmenu, 200, 132), "Menu", GuiStyleGameMenuButtonExit))
		{					
			ShowScreenMenu = true;
		 }
		 
		 GUI.matrix = OldMatrix;

		
		// Drawn after the HUD so the overlay covers it.
		if (ShowScreenMenu) {
			ScreenGameMenu();
		}
		
		// GooglePlayGameServices ok	
		if (gGameMultiplayer.getGCMultiplayer() == true && gGameMultiplayer.getGCMultiplayerFinish() == false) {

			// Unpaused on every frame while the match runs, which overrides the pause set by the
			// connecting screen.
			gGameController.setGamePause(false);						
			// Load data player
			if (!load_data_player && gGameMultiplayer.getPlayerRival().getPlayer_id() != null) {
				StartCoroutine(LoadImageUser());	
				load_data_player = true;
			}				
		}

		
		// Quando o tempo acaba e tem os dois players assim pega a pontuação dos dois e siga orientações		
		if (gGameMultiplayer.getGCMultiplayer() == true && gGameMultiplayer.getGCMultiplayerFinish() == true) {
			
			// Runs every frame on the result screen, but CheckSendDataGameCenter lets it submit
			// only once.
			SendDataGameCenter();
						
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),  TextureGameMenuBackground, ScaleMode.ScaleToFit);	
			GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);  
			
			// A tie is not greater, so equal scores show YOU LOST.
			if (gGameMultiplayer.getPlayerOwnerUser().getPlayer_score() > gGameMultiplayer.getPlayerRival().getPlayer_score()) {
				GUI.Label( new Rect(0, 500 , 1920, 50),"YOU WIN", GuiStyleGameMenuLabel);	
			} else {
				GUI.Label( new Rect(0, 500 , 1920, 50),"YOU LOST", GuiStyleGameMenuLabel);
			}
				
			gGameController.setGamePause(true);				

			GUI.matrix = Matrix4x4.TRS(new Vector3(802*GUIsF.x, 700*GUIsF.y, 0), Quaternion.identity, GUIsF);  			
			if (GUI.Button(new Rect(0, 0, 315, 212), "Back", GuiStyleGameMenuButton))
			{
				// Tells the Android side to leave the match before the main scene is loaded.
				if (callJava != null) callJava.SendMultiplayerQuickGameCancel();
				ShowMenu = false;
				ShowScreenMenu = false;
				
				if (gamemusicmenu != null) {
					gamemusicmenu.audio.Play();
				}
				
				Application.LoadLevel("SceneMain");
									
			 }			
		}
		

		// Both flags false means the match has not started yet, so a connecting screen with a
		// Cancel button covers the HUD.
		if (gGameMultiplayer.getGCMultiplayer() == false && gGameMultiplayer.getGCMultiplayerFinish() == false) {
		
			gGameController.setGamePause(true);			
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),  TextureGameMenuBackground, ScaleMode.ScaleToFit);	
			GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);  
			GUI.Label( new Rect(0, 500 , 1920, 50),"Conecting... ", GuiStyleGameMenuLabel);

			GUI.matrix = Matrix4x4.TRS(new Vector3(802*GUIsF.x, 700*GUIsF.y, 0), Quaternion.identity, GUIsF);  			
			if (GUI.Button(new Rect(0, 0, 315, 212), "Cancel", GuiStyleGameMenuButton))
			{
				
				if (callJava != null) callJava.SendMultiplayerQuickGameCancel();
				
				ShowMenu = false;
				ShowScreenMenu = false;
				
				if (gamemusicmenu != null) {
					gamemusicmenu.audio.Play();
				}

				Application.LoadLevel("SceneMain");
					
			 }			
		}	
		
		
	}

	/// <summary>
	/// Sends the data to game center.
	/// </summary>
	private bool CheckSendDataGameCenter = false;
	/// <summary>
	/// Sets the once-only flag before checking sign-in, so if the player is not signed in the first
	/// time, no score is sent later in this scene.
	/// </summary>
	private void SendDataGameCenter() {
	
		if ( ! this.CheckSendDataGameCenter ) 
		{
			this.CheckSendDataGameCenter = true;
			if (CallJava.signin_google) {
				callJava.SendDataLeaderboards(CallJava.vkey_leaderboardBestMultiPlayer,gGameMultiplayer.getPlayerOwnerUser().getPlayer_score()+"");				
			}
		}
		
	}
		
	/// <summary>
	/// Full-screen menu overlay, redrawn each frame while ShowScreenMenu is true; Exit leaves the
	/// match, submits the current score and returns to the main scene, and Back only closes the
	/// overlay.
	/// </summary>
	private void ScreenGameMenu() {
		ShowMenu = true;
		GUI.BeginGroup(new Rect(0,0, Screen.width, Screen.height));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),  TextureGameMenuBackground, ScaleMode.ScaleToFit);	
			GUI.Label(new Rect(Screen.width/2-Screen.width*0.07f,Screen.height/2-Screen.height*0.15f, Screen.width*0.20f, Screen.height*0.14f),"Menu", GuiStyleGameMenuLabel);
			
			// Botao Sair
			GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width-(360*GUIsF.x), 700*GUIsF.y, 0), Quaternion.identity, GUIsF);  
			if (GUI.Button(new Rect(0, 0, 315, 212), "Exit", GuiStyleGameMenuButton))
			{
				if (callJava != null) callJava.SendMultiplayerQuickGameCancel();
				SendDataGameCenter();				
				ShowMenu = false;
				ShowScreenMenu = false;
				Application.LoadLevel("SceneMain");
			}
			
			
			// Botao Voltar
			GUI.matrix = Matrix4x4.TRS(new Vector3(40*GUIsF.x, 700*GUIsF.y, 0), Quaternion.identity, GUIsF);  
			if (GUI.Button(new Rect(0, 0, 315, 212), "Back", GuiStyleGameMenuButton))
			{
				ShowMenu = false;
				ShowScreenMenu = false;

			}
		GUI.EndGroup();
	}	
}
