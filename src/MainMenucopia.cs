/*
 * Draws the main menu with Unity's immediate-mode GUI and turns button clicks into scene loads or
 * calls on the CallJava component. Start sizes fonts from the screen aspect ratio and builds a
 * scale factor from a 1920-pixel reference width. OnGUI then lays out buttons under scaled GUI
 * matrices. Two flags steer each pass: ScreenShowGameLevels overlays the level grid and greys out
 * the menu beneath it, and PlayGame hides the menu and shows a loading label. Picking a level
 * stores it in GameController before LoadPlayGame maps it to a scene, and the unlocked range comes
 * from GameDataCloud.
 */
using UnityEngine;

public class MainMenucopia : MonoBehaviour {

	public GUISkin guiskinmain;
	public GUISkin guiskinmainloadlevel;
	public GUISkin guiskinmainloadlevelblock;
	
	public GUIStyle labelmain;
	public GUIStyle labelloadlevelmain;
	public GUIStyle labelloadlevelmainblock;
	
	/// <summary>
	/// Static, so the flag is shared by every instance; OnGUI reads it to disable the main buttons
	/// and draw the level grid, and level, Volver or Tutorial clicks clear it.
	/// </summary>
	public static bool ScreenShowGameLevels = false;
	public int fontSize = 8;
	
	public int fontSizeloadlevel = 8;
	Vector2 scrollPosition = Vector2.zero;
	public int fontSizeGoogle = 50;
	
	public int fontSizeLabelLoad = 50;
	/// <summary>
	/// Group rectangle for the level screen, fixed to the screen size when the component is
	/// created.
	/// </summary>
	Rect RecShowGameLevels = new Rect(0,0,Screen.width,Screen.height);
	int heightGameLevel = Screen.height* -1;

	public GameObject GameObjectGameCenterAndroid;
	CallJava callJava;

	public GUISkin GuiSkinGoogleSignIn;
	public GUISkin GuiSkinGoogleSignOut;
	public GUISkin GuiSkinButton;
	public GUIStyle GuiStyleGoogleSignIn;
	public GUIStyle GuiStyleGoogleSignOut;
	public GUIStyle GuiStyleButton;

	/// <summary>
	/// guiRatio is the horizontal scale relative to a 1920-pixel width; GUIsF carries it as the x
	/// and y scale of the GUI matrices.
	/// </summary>
	float guiRatio;
	float sWidth;
	Vector3 GUIsF;
	public Texture2D TextureGameMenuBackground;

	public GUISkin GuiSkinLabelLoad;
	public GUIStyle GuiStyleLabelLoad;

	/// <summary>
	/// PlayGame is set once a level is chosen; loadlevel makes sure the scene load is requested
	/// only once.
	/// </summary>
	bool PlayGame;
	bool loadlevel;

	/// <summary>
	/// GUI matrix saved at the start of each OnGUI pass so the scaled matrices can be undone.
	/// </summary>
	Matrix4x4 OldMatrix;

	// Use this for initialization
	void Start () {
		GameObject musicmain = GameObject.Find ("Game Music");
		if( musicmain != null ) {
			musicmain.transform.position = new Vector3(0,60,-10);
		}

		// callJava is only set when this object exists in the scene.
		GameObjectGameCenterAndroid = GameObject.Find("GameCenterAndroid");
		if(GameObjectGameCenterAndroid != null)
		{
			callJava = GameObjectGameCenterAndroid.GetComponent<CallJava>();
		}

		//Resolución X
		sWidth = Screen.width;
		// Example: a 1280-pixel-wide screen gives 1280 / 1920 ≈ 0.667, so 315-unit buttons draw
		// about 210 pixels wide.
		guiRatio = sWidth / 1920;

		GUIsF = new Vector3(guiRatio,guiRatio, 1);

		// Fonts scale by aspect ratio, not by width: at 1920x1080 the ratio is about 1.78, so
		// fontSize 8 becomes (int)14.2 = 14 and 50 becomes 88.
		float ratio = (float)Screen.width / (float)Screen.height;

		// GUIStyle is a reference type, so these assignments change the font size on the style
		// object held by the skin.
		GuiStyleLabelLoad = GuiSkinLabelLoad.GetStyle("label");
		GuiStyleLabelLoad.fontSize = (int)(fontSizeLabelLoad * ratio);

		// Google sing
		GuiStyleGoogleSignIn = GuiSkinGoogleSignIn.GetStyle("button");
		GuiStyleGoogleSignIn.fontSize = (int)(fontSizeGoogle * ratio);

		GuiStyleGoogleSignOut = GuiSkinGoogleSignOut.GetStyle("button");
		GuiStyleGoogleSignOut.fontSize = (int)(fontSizeGoogle * ratio);

		labelmain = guiskinmain.GetStyle("button");
		labelmain.fontSize = (int)(fontSize* ratio);
		
		labelloadlevelmain = guiskinmainloadlevel.GetStyle("button");
		labelloadlevelmain.fontSize = (int)(fontSizeloadlevel * ratio);
		
		labelloadlevelmainblock = guiskinmainloadlevelblock.GetStyle("button");
		labelloadlevelmainblock.fontSize = (int)(fontSizeloadlevel* ratio);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnGUI() {

		// Saved before any scaling so it can be restored after the group and before the overlay
		// screens draw.
		OldMatrix = GUI.matrix;

		// While the level list is open, every main-menu button below is drawn but ignores input;
		// ShowGameLevels turns GUI back on for its own controls.
		if (ScreenShowGameLevels) {
			GUI.enabled = false;
		}
		
		GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
		
		// Each button block sets its own matrix: the translation places the block in screen pixels
		// and GUIsF scales its 1920-based rectangles.
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(PlayGame == false){
			//Jugar mini
			if (GUI.Button (new Rect (20, 40, 321, 212), "Jugar", labelmain)) {
				ScreenShowGameLevels = true;
			}
			
			// At 1920 wide guiRatio is 1, so this block starts at 0.19 * 1920 + 315 = 679.8
			// pixels.
			GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width * 0.19f + 315 * GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
			
			//Astillero
			if (GUI.Button (new Rect (0, 40, 315, 212), "Astillero", labelmain)) {
				Application.LoadLevel("SceneShipyard");
			}
			
			//Creditos mini
			GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 335 * GUIsF.x, Screen.height - 212 * GUIsF.y, 0), Quaternion.identity, GUIsF);
			if (GUI.Button (new Rect (0, 0, 315, 212), "Creditos", labelmain)) {

			}

			// Google
			if(Application.platform == RuntimePlatform.Android)
			{
				// Sign-in and sign-out buttons share one matrix and rectangle; the static
				// CallJava.signin_google flag decides which one appears.
				if(CallJava.signin_google == false)
				{
					GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 360 * GUIsF.x , GUIsF.y, 0), Quaternion.identity, GUIsF);
					if (GUI.Button (new Rect (0, 70, 315, 144), "Signin ", GuiStyleGoogleSignIn)) {
						callJava.SendSignin();
					}
				}
				
				if(CallJava.signin_google)
				{

					// Multijugador
					GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width * 0.02f + 315 * GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
					if (GUI.Button (new Rect (0, 40, 315, 212), "Multijugador", labelmain)) {
						// Multiplayer matchmaking is requested before the scene switch.
						callJava.SendMultiplayerQuickGameStart();
						Application.LoadLevel("SceneGameMultiplayer");
					}

					GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, Screen.height - 212 * GUIsF.y, 0), Quaternion.identity, GUIsF);
					if (GUI.Button (new Rect (20, 0, 315, 212), "Ranking", labelmain)) {
						callJava.SendShowLeaderboards();
					}

					GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width * 0.02f + 315 * GUIsF.x, Screen.height - 212 * GUIsF.y, 0), Quaternion.identity, GUIsF);
					if (GUI.Button (new Rect (0, 0, 315, 212), "Logros", labelmain)) {
						callJava.SendShowArchivement();
					}

					GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 360 * GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
					if (GUI.Button (new Rect (0, 70, 315, 144), "Signout ", GuiStyleGoogleSignOut)) {
						callJava.SendSignout();
					}
				}
			}
		}
		
		GUI.EndGroup ();

		// Restoring here lets LoadPlayGame and ShowGameLevels start from the unscaled matrix.
		GUI.matrix = OldMatrix;

		// PlayGame stays true, so the loading label draws on every pass until the new scene
		// replaces this one.
		if(PlayGame){
			LoadPlayGame();
		}
		
		if(ScreenShowGameLevels){
			ShowGameLevels();
		}

	}

	void LoadPlayGame() {

		// Centres the label horizontally, offset by about half of a 315-unit width, near the
		// bottom edge.
		GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width/2 - 157 * GUIsF.x, Screen.height - 144 * GUIsF.y, 0), Quaternion.identity, GUIsF);

		GUI.Label (new Rect (0, 0, 360, Screen.height * 0.25f), "Loading...", GuiStyleLabelLoad);

		// OnGUI runs several times per frame, so without this guard LoadLevel would be requested
		// again on every pass while the scene loads.
		if(!loadlevel)
		{
			loadlevel=true;
			// Levels map in pairs to scenes: 1-2 to Scene1, 3-4 to Scene2, 5-6 to Scene3, 7-8 to
			// Scene4. Any other value falls back to Scene1.
			switch (GameController.getInstance().getGamelevelselected())
			{
				case 1:
				Application.LoadLevel("Scene1");
				break;
				case 2:
				Application.LoadLevel("Scene1");
				break;
				case 3:
				Application.LoadLevel("Scene2");
				break;
				case 4:
				Application.LoadLevel("Scene2");
				break;
				case 5:
				Application.LoadLevel("Scene3");
				break;
				case 6:
				Application.LoadLevel("Scene3");
				break;
				case 7:
				case 8:
				Application.LoadLevel("Scene4");
				break;
				default:
				Application.LoadLevel("Scene1");
				break;
			}
		}
	}

	void ShowGameLevels(){
		
		GUI.enabled = true;
		
		// Dragging the first finger scrolls the list vertically by its per-frame movement, on top
		// of the scroll view's own handling.
		if ( Input.touchCount > 0 ) 
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
			}
		}	
		
		// Off Android the saved progress is set to 4 on every pass, so levels 1 to 4 open and 5 to
		// 8 stay locked.
		if(Application.platform != RuntimePlatform.Android){
			GameDataCloud.getInstance().setLevel(4);
		}
		
		GUI.BeginGroup (new Rect (RecShowGameLevels.x, RecShowGameLevels.y, RecShowGameLevels.width, RecShowGameLevels.height));	
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), TextureGameMenuBackground, ScaleMode.ScaleToFit);
		
		// The viewport is 0.35 of the screen height while the content is 0.4, so at 1080 pixels
		// high the list scrolls by 432 - 378 = 54 pixels.
		scrollPosition = GUI.BeginScrollView (new Rect (0, Screen.height * 0.25f, Screen.width, Screen.height*0.35f), scrollPosition,new Rect (0, 0, Screen.width - Screen.width * 0.05f, Screen.height * 0.4f));
		
		//Nivel 1 
		if (GUI.Button (new Rect (Screen.width * 0.04f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 1", labelloadlevelmain)) {
			// Choosing a level closes the list and sets PlayGame; the next OnGUI pass shows the
			// loading label, and LoadPlayGame picks the scene from the stored selection.
			ScreenShowGameLevels=false;	
			heightGameLevel = Screen.height * -1;
			GameController.getInstance().setGamelevelselected(1);
			PlayGame =true;
		}
		
		// Level N opens once the stored level is at least N; a locked level is drawn in the
		// blocked style and its click result is discarded. Level 1 has no check.
		if(GameDataCloud.getInstance().getLevel() < 2)
		{
			GUI.Button (new Rect (Screen.width * 0.28f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 2", labelloadlevelmainblock);
		}
		else {
			
			//Nivel 2 
			if (GUI.Button (new Rect (Screen.width * 0.28f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 2", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(2);
				PlayGame =true;
			}
		}
		
		GUI.matrix = OldMatrix;
		
		if(GameDataCloud.getInstance().getLevel() < 3)
		{
			GUI.Button (new Rect (Screen.width * 0.52f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 3", labelloadlevelmainblock);
		}
		else {
			
			//Nivel 3 
			if (GUI.Button (new Rect (Screen.width * 0.52f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 3", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(3);
				PlayGame =true;
				
			}
		}
		
		if(GameDataCloud.getInstance().getLevel() < 4)
		{
			GUI.Button (new Rect (Screen.width * 0.76f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 4", labelloadlevelmainblock);
		}
		else {
			//Nivel 4 
			if (GUI.Button (new Rect (Screen.width * 0.76f, 0, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 4", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(4);
				PlayGame =true;
				
			}
		}
		
		if(GameDataCloud.getInstance().getLevel() < 5)
		{
			// Levels 5 to 8 form a second row 0.2 of the screen height below the first; columns
			// sit at 4, 28, 52 and 76 percent of the width.
			GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 5", labelloadlevelmainblock);
		}
		else {
			//Nivel 5 
			if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 5", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(5);
				PlayGame =true;
				
			}
		}
		
		if(GameDataCloud.getInstance().getLevel() < 6)
		{
			GUI.Button (new Rect (Screen.width * 0.28f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 6", labelloadlevelmainblock);
		}
		else {
			//Nivel 6 
			if (GUI.Button (new Rect (Screen.width * 0.28f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 6", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(6);
				PlayGame =true;
				
			}
		}
		
		if(GameDataCloud.getInstance().getLevel() < 7)
		{
			GUI.Button (new Rect (Screen.width * 0.52f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 7", labelloadlevelmainblock);
		}
		else {
			//Nivel 7 
			if (GUI.Button (new Rect (Screen.width * 0.52f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 7", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(7);
				PlayGame =true;
				
			}
		}
		
		if(GameDataCloud.getInstance().getLevel() < 8)
		{
			GUI.Button (new Rect (Screen.width * 0.76f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 8", labelloadlevelmainblock);
		}
		else {
			//Nivel 8 
			if (GUI.Button (new Rect (Screen.width * 0.76f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.14f), "Nivel 8", labelloadlevelmain)) {
				ScreenShowGameLevels=false;	
				heightGameLevel = Screen.height * -1;
				GameController.getInstance().setGamelevelselected(8);
				PlayGame =true;
				
			}
		}
		
		GUI.EndScrollView ();	
		
		// Re-enabled outside the scroll view so Volver and Tutorial respond as well.
		GUI.enabled = true;
		
		//Volver mini
		if (GUI.Button (new Rect (Screen.width - (Screen.width * 0.30f), Screen.height / 2 + Screen.height * 0.2f , Screen.width * 0.2f, Screen.height * 0.14f), "Volver",labelloadlevelmain)) {
			// Volver only hides the list; the main menu takes input again on the next pass because
			// GUI.enabled is no longer cleared.
			ScreenShowGameLevels=false;	
			heightGameLevel = Screen.height * -1;
		}
		
		//Tutorial
		if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height / 2 + Screen.height * 0.2f , Screen.width * 0.2f, Screen.height * 0.14f), "Tutorial",labelloadlevelmain)) {
			// Loads the tutorial directly and leaves the stored level selection unchanged.
			Application.LoadLevel("SceneTutorial");	
			ScreenShowGameLevels=false;
		}
		
		GUI.EndGroup();

	}

}
