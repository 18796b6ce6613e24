/*
 * Runs the main menu screen. Start sets up analytics, the Google sign-in widgets, the banner
 * layout for the free build and the score and credit labels. After that, onClick switches between
 * the level picker, configuration, ranking, shipyard and sign-in actions. Buttons reach onClick
 * through MenuControllerButton, and Update also calls it when the back key closes the open screen.
 * A set of ScreenShow flags records which overlay is open: onClick sets and clears them, and
 * Update reads them in a fixed order. The sign-in state comes from the static
 * CallJava.signin_google, which Update polls every frame.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// MenuControllerButton and Update send these values as ints. onClick has a case for every
	/// member except shipyard, so that value does nothing there.
	/// </summary>
	public enum ActionButton {singleplayer=1,multiplayer=2,shipyard=3,configuration=4,ranking=5,achievements=6,signin=7,closeconfiguration=8,exitshipyard=9,exitsingleplayer=10,rankinggoogle=11,exitranking=12, entershipyardaircraft=13, exitshipyardaircraft=14, closeAlertFacebook=18 };	
   private bool enterShipyard;
	
	/// <summary>
	/// Serializable group of scene references filled in the inspector. Start and RefreshCredits
	/// skip empty slots in the two label arrays; every other reference is used directly.
	/// </summary>
	[System.Serializable]
	public class  PaqueteReferencesDaikonMenu
	{   
		public GameObject PanelMenuMainUp;
		public GameObject PanelMenuMainDown;
		public GameObject PanelConfiguration;
		public GameObject PanelShipyardGroup;
		public GameObject PanelMenuMainShipyardUp;
	    public GameObject PanelMenuMainShipyardAircraftDown;
		public GameObject PanelShipyardInfo;
		public GameObject PanelMainGroup;
		public GameObject PanelPlayLevel;
		public GameObject[] LabelCredits;
		public GameObject[] LabelScore;
		public dfButton dfButtonSigninGoogle;
		public dfButton dfButtonMultiplayerGoogle;
		public dfButton dfButtonRankingGoogle;
		public dfButton dfButtonAchievementsGoogle;
	    public GameObject PanelLoading;
	   /// <summary>
	   /// Holds the AlertController through which both alert helpers below show their messages.
	   /// </summary>
	   public GameObject xPanelCreditsButtonClose;
	   public GameObject PanelBackGroundUpPubli;
	   public GameObject PanelIntroduceNickName;
	   public GameObject PanelRanking;
	   public dfButton dfButtonBackShipyard;
	   public dfButton dfButtonBackAircraft;
	   public dfButton dfButtonViewAircraft;
	   public GameObject PanelaAlertFacebook;
	}
	
	public PaqueteReferencesDaikonMenu referencesDaikonMenu;
	
	//Si soy movil
	public GameObject GameObjectGameCenterAndroid;
	/// <summary>
	/// Set in Start only if a GameCenterAndroid object exists. The multiplayer, leaderboard,
	/// achievement and sign-in actions in onClick call it directly, so they depend on that object
	/// being present.
	/// </summary>
	private CallJava callJava;
	
	////
	///  REFERENCIAS PARA TENER CONTROLES DE ESCENAS
	///////
	public bool ScreenShowAlert=false;
	private bool ScreenShowGameLevels = false;
	private bool ScreenShowShipYard = false;
	/// <summary>
	/// Tells Update which exit action to send for the shipyard. It is set along with
	/// ScreenShowShipYard when the aircraft view opens, and cleared when that view closes.
	/// </summary>
	public bool screenShowShipYardAircraft=false;       
	private bool ScreenShowConfiguration = false;
	public dfPanel dfscreenReferencesAlertBack;
	/// <summary>
	/// Level buttons are found by tag once, in Start; the singleplayer action refreshes each one so
	/// its lock state matches the level reached.
	/// </summary>
	private GameObject[] buttonplaylevels;
	
	// Use this for initialization
	void Start ()
	{	
		// Repositions the shared music object, if it exists; MenuConfigurationController looks it
		// up by the same name.
		GameObject musicmenu = GameObject.Find("Game Music");
		if(musicmenu!=null)
		{
			musicmenu.transform.position = new Vector3(0,60f,-10);
		}
		
		//GAEvent
		GAEvent ev = new GAEvent (Application.platform.ToString (), "MainMenu");
		// Each analytics event is queued and dispatched immediately, and skipped when no
		// GoogleAnalytics instance exists; the same pattern repeats for every event below.
		if (ev != null) {
			if (GoogleAnalytics.instance != null) {
				GoogleAnalytics.instance.Add (ev);
				GoogleAnalytics.instance.Dispatch ();
			}
		}
		
		//configurar los widget para hacer visible unos u otros
		referencesDaikonMenu.dfButtonMultiplayerGoogle.IsVisible=false;
		// All four Google buttons start hidden here, and nothing in this class makes them visible
		// again.
		referencesDaikonMenu.dfButtonRankingGoogle.IsVisible=false;
		referencesDaikonMenu.dfButtonAchievementsGoogle.IsVisible=false;
		referencesDaikonMenu.dfButtonSigninGoogle.IsVisible=false;
		//callJava
		GameObjectGameCenterAndroid = GameObject.Find("GameCenterAndroid");
		if(GameObjectGameCenterAndroid!=null)
		   callJava = GameObjectGameCenterAndroid.GetComponent<CallJava>();
		// Paints the sign-in button from the current static sign-in flag; on platforms other than
		// Android it does nothing.
		ChangeButtonSignInGoogle();
		
		// Free build: the top menu panel moves to y -70, keeping its x and z, and the banner
		// background is shown. Otherwise the banner background is hidden and the panel keeps its
		// scene position.
		if(SystemConfig.getInstance().getAppFree()){
			referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().Position = new Vector3(referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().Position.x,-70,referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().Position.z); 
			referencesDaikonMenu.PanelBackGroundUpPubli.GetComponent<dfPanel>().IsVisible =true;
		}else{
			referencesDaikonMenu.PanelBackGroundUpPubli.GetComponent<dfPanel>().IsVisible =false;
		}
		
		buttonplaylevels = GameObject.FindGameObjectsWithTag("buttonplaylevel");
		foreach(GameObject label in referencesDaikonMenu.LabelScore){
			if(label!=null){
				// Score labels are set only here; credits go through RefreshCredits so they can be
				// redrawn later.
				label.GetComponent<dfLabel>().Text = GameDataCloud.getInstance().getScore().ToString();
			}
		}	
		RefreshCredits();
	}
	/// <summary>
	/// Writes the current credit count from GameDataCloud into every non-null credit label; it is
	/// public, so it can be called again whenever credits change.
	/// </summary>
	public void RefreshCredits(){
		foreach(GameObject label in referencesDaikonMenu.LabelCredits){
			if(label!=null){
				label.GetComponent<dfLabel>().Text = GameDataCloud.getInstance().getCredits().ToString();
			}
		}
	}
	/// <summary>
	/// Logs an analytics event, then shows the sign-in prompt; on Android, the leaderboard and
	/// achievement actions call it when the player is not signed in.
	/// </summary>
	public void ShowAlertSigninGoogle(){
		//GAEvent
		GAEvent ev = new GAEvent (Application.platform.ToString (), "PanelShowAlertSigninGoogle");
		if (ev != null) {
			if (GoogleAnalytics.instance != null) {
				GoogleAnalytics.instance.Add (ev);
				GoogleAnalytics.instance.Dispatch ();
			}
		}
		referencesDaikonMenu.xPanelCreditsButtonClose.GetComponent<AlertController>().ShowAlert("Alert","If you want to earn achievements, be the best of leaderboard and play online multiplayer, please Sign In!");
	}
	/// <summary>
	/// Called by MenuPlayLevelControllerButton when the free build blocks a level; it logs the
	/// event and shows the purchase prompt.
	/// </summary>
	public void ShowAlertAppBuy(){
		//GAEvent
		GAEvent ev = new GAEvent (Application.platform.ToString (), "PanelShowAlertAppBuy");
		if (ev != null) {
			if (GoogleAnalytics.instance != null) {
				GoogleAnalytics.instance.Add (ev);
				GoogleAnalytics.instance.Dispatch ();
			}
		}
		referencesDaikonMenu.xPanelCreditsButtonClose.GetComponent<AlertController>().ShowAlert("Alert","To play these levels you must buy the full game Aircraft War.\nAircraft War full has more levels and boats so you can keep eliminating enemies...\nWith your contribution you will help further improve the game. Thank you.");
	}
	// Update is called once per frame
	void Update ()
	{
		// Process Android back key event
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			//PanelShowAlert
			if(ScreenShowAlert){
				// Escape, which is the Android back key, closes only the topmost screen per press,
				// tested in this order: alert, level list, configuration, shipyard; when none is
				// open, the app quits.
				ScreenShowAlert=false;
				dfscreenReferencesAlertBack.IsVisible=false;
			}
			//volver por panel
			else if(ScreenShowGameLevels){
				ScreenShowGameLevels=false;
				onClick((int)ActionButton.exitsingleplayer);
			}
			else if(ScreenShowConfiguration){
				ScreenShowConfiguration=false;
				onClick((int)ActionButton.closeconfiguration);
			}
			else if(ScreenShowShipYard){
				ScreenShowShipYard=false;
				// The exit action sent depends on screenShowShipYardAircraft; exitshipyardaircraft
				// clears both shipyard flags itself.
				onClick(screenShowShipYardAircraft ? (int)ActionButton.exitshipyardaircraft : (int)ActionButton.exitshipyard);
			}
			else
				Application.Quit();
		}	
		
		// Polls the static sign-in flag every frame. When it turns true, the button is repainted
		// once, and signingoogle stops repeats until the signin action signs out and clears it.
		if(CallJava.signin_google && !signingoogle){
			signingoogle=true;
			ChangeButtonSignInGoogle();
		}
	}
	private bool signingoogle=false;
	/// <summary>
	/// Android only: the red sprite offers sign-in and the white one is shown while signed in;
	/// other platforms keep the scene sprite.
	/// </summary>
	private void ChangeButtonSignInGoogle(){
		//configura el botón de googleplus
		if(Application.platform==RuntimePlatform.Android){
			if(!CallJava.signin_google){
				referencesDaikonMenu.dfButtonSigninGoogle.BackgroundSprite="Red-signin-Medium-base-44dp";
			}else{
				referencesDaikonMenu.dfButtonSigninGoogle.BackgroundSprite="White-signin-Medium-base-44dp";
			}
		}
	}
	//llamada en el boton de selección de nivel
	public void onClickPlayLevel(int level){
		// Shows the loading panel first, then loads a scene. A level of -1 loads the tutorial; any
		// other value is stored in GameController and read back to pick the scene. Levels share
		// scenes in pairs, so level3 and level4 both load Scene2, and any unlisted value falls
		// back to Scene1.
		referencesDaikonMenu.PanelLoading.SetActive(true);
		if(level!=-1){
			//si el nivel es tutorial level = -1 sino level >0
			GameController.getInstance().setGamelevelselected(level);
			// Switches on the value read back from GameController rather than on the level
			// argument, so the stored selection decides the scene.
			switch(GameController.getInstance().getGamelevelselected()){
				case (int)LevelSelection.Levels.level1:
					Application.LoadLevel("Scene1");
					break;
				case (int)LevelSelection.Levels.level2:
					Application.LoadLevel("Scene1");
					break;
				case (int)LevelSelection.Levels.level3:
					Application.LoadLevel("Scene2");
					break;
				case (int)LevelSelection.Levels.level4:
					Application.LoadLevel("Scene2");
					break;
				case (int)LevelSelection.Levels.level5:
					Application.LoadLevel("Scene3");
					break;
				case (int)LevelSelection.Levels.level6:
					Application.LoadLevel("Scene3");
					break;
				case (int)LevelSelection.Levels.level7:
					Application.LoadLevel("Scene4");
					break;
				case (int)LevelSelection.Levels.level8:
					Application.LoadLevel("Scene4");
					break;
				default:
					Application.LoadLevel("Scene1");
					break;
			}
		   }else{
					Application.LoadLevel("SceneTutorial");
		  }	
	}
	
	/// <summary>
	/// Dispatches one ActionButton value. Opening a screen sets its ScreenShow flag and either
	/// disables the main panels or swaps panel groups. The matching exit action restores them and
	/// clears the flag, which Update relies on for the back key. Values with no case do nothing.
	/// </summary>
	public void onClick(int actionbutton)
	{
		switch(actionbutton)
		{
		
		// Refreshes every level button before showing the level panel, so the locks reflect the
		// current level; the main panels stay disabled while the level panel is open.
		case (int) MenuController.ActionButton.singleplayer:
			ScreenShowGameLevels = true;
			foreach(GameObject xbutton in buttonplaylevels){
				xbutton.GetComponent<MenuPlayLevelControllerButton>().RefresView();
			}
		    referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().IsEnabled= false;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfPanel>().IsEnabled= false;
			referencesDaikonMenu.PanelPlayLevel.SetActive(true);
			break; 	
			
		// Asks the Java side to start a quick multiplayer game, then loads the multiplayer scene;
		// neither the platform nor the sign-in state is checked.
		case (int) MenuController.ActionButton.multiplayer:
			callJava.SendMultiplayerQuickGameStart();
			Application.LoadLevel("SceneGameMultiplayer");
			break;
		case (int) MenuController.ActionButton.exitsingleplayer:
			ScreenShowGameLevels = false;
		    referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfPanel>().IsEnabled = true;
			referencesDaikonMenu.PanelPlayLevel.SetActive(false);
			break; 	
			
		case (int) MenuController.ActionButton.configuration:
			referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().IsEnabled= false;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfPanel>().IsEnabled= false;
			referencesDaikonMenu.PanelConfiguration.SetActive(true);
			ScreenShowConfiguration = true;
			break; 	
		case (int) MenuController.ActionButton.closeconfiguration:
			ScreenShowConfiguration = false;
		    referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelConfiguration.SetActive(false);
			break; 	
			
		// Opens the in-game ranking panel without setting any ScreenShow flag, so Escape does not
		// close it.
		case (int) MenuController.ActionButton.ranking:
			GAEvent evRanking = new GAEvent (Application.platform.ToString (), "PanelShowRanking");
			if (evRanking != null) {
				if (GoogleAnalytics.instance != null) {
					GoogleAnalytics.instance.Add (evRanking);
					GoogleAnalytics.instance.Dispatch ();
				}
			}
			referencesDaikonMenu.PanelRanking.SetActive(true);
			break;
		case (int) MenuController.ActionButton.exitranking:
			referencesDaikonMenu.PanelRanking.SetActive(false);
			break;
			
		// On Android, shows the sign-in prompt unless the player is signed in, and otherwise asks
		// Java for the leaderboards. On the two web player platforms, it calls the page's
		// showLeaderboards function. On other platforms, only the event is logged.
		case (int) MenuController.ActionButton.rankinggoogle:
			//GAEvent
			GAEvent evRankingGoogle = new GAEvent (Application.platform.ToString (), "PanelShowRankingGoogle");
			if (evRankingGoogle != null) {
				if (GoogleAnalytics.instance != null) {
					GoogleAnalytics.instance.Add (evRankingGoogle);
					GoogleAnalytics.instance.Dispatch ();
				}
			}
			if(Application.platform==RuntimePlatform.Android){
				//la llamada a la class JAVA
				if(!CallJava.signin_google){
					ShowAlertSigninGoogle();
				}else
				   callJava.SendShowLeaderboards();
				
			}else{
				//solo en el web player se llama a la pagina
				if(Application.platform==RuntimePlatform.OSXWebPlayer || Application.platform==RuntimePlatform.WindowsWebPlayer)
					Application.ExternalCall("showLeaderboards", string.Empty);
			}
			break;
		// Routes the same way as rankinggoogle; the early return after the sign-in prompt has the
		// same effect as the break.
		case (int) MenuController.ActionButton.achievements:
			//GAEvent
			GAEvent evAchievements = new GAEvent (Application.platform.ToString (), "PanelShowAchievements");
			if (evAchievements != null) {
				if (GoogleAnalytics.instance != null) {
					GoogleAnalytics.instance.Add (evAchievements);
					GoogleAnalytics.instance.Dispatch ();
				}
			}
			if(Application.platform==RuntimePlatform.Android){
				//la llamada a la class JAVA
				if(!CallJava.signin_google){
					ShowAlertSigninGoogle();
					return;
				}else
				    callJava.SendShowArchivement();
			}else{
				//solo en el web player se llama a la pagina
				if(Application.platform==RuntimePlatform.OSXWebPlayer || Application.platform==RuntimePlatform.WindowsWebPlayer)
					Application.ExternalCall("showAchievements", string.Empty);
			}
			break;

		// Android only, and toggles on the static flag. When signed in, it stores 0, saves, signs
		// out, repaints the button and clears signingoogle so Update can react to the next
		// sign-in. When signed out, it only asks Java to sign in, and Update repaints once the
		// flag turns true.
		case (int) MenuController.ActionButton.signin:
			if(Application.platform==RuntimePlatform.Android){
				if(CallJava.signin_google){
					GameDataCloud.getInstance().setSigninGoogle(0);
					ManagerPlayerPrefs.getInstance().SaveData();	
					callJava.SendSignout();
					ChangeButtonSignInGoogle();
					signingoogle=false;
					//GAEvent
					GAEvent evSignout = new GAEvent (Application.platform.ToString (), "PanelsignoutGoogle");
					if (evSignout != null) {
						if (GoogleAnalytics.instance != null) {
							GoogleAnalytics.instance.Add (evSignout);
							GoogleAnalytics.instance.Dispatch ();
						}
					}
				}else{
					//GAEvent
					GAEvent evSignin = new GAEvent (Application.platform.ToString (), "PanelsigninGoogle");
					if (evSignin != null) {
						if (GoogleAnalytics.instance != null) {
							GoogleAnalytics.instance.Add (evSignin);
							GoogleAnalytics.instance.Dispatch ();
						}
					}
					callJava.SendSignin();
				}
			}
			break;
		// Plays the return tweens and swaps the enabled groups back to the main menu; on the top
		// panels, the free build plays tweens 3 and 2 instead of 1 and 0.
		case (int) MenuController.ActionButton.exitshipyard:
			ScreenShowShipYard = false;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfTweenGroup>().Tweens[1].Play();
			referencesDaikonMenu.PanelShipyardInfo.GetComponent<dfTweenGroup>().Tweens[1].Play();
			
			referencesDaikonMenu.PanelMainGroup.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelShipyardGroup.GetComponent<dfPanel>().IsEnabled= false;
			
			if(SystemConfig.getInstance().getAppFree()){
			   referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[3].Play();
			   referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[2].Play();
			}else{
			   referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[1].Play();
			   referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[0].Play();
			}
			break;
			
		// Loads the vehicle and plays the enter tweens; on the top panels, the free build uses
		// tweens 2 and 3 instead of 0 and 1. It then swaps the enabled groups and logs an event.
		// Finally, it sets ScreenShowShipYard and screenShowShipYardAircraft, so Escape sends
		// exitshipyardaircraft, and swaps the back buttons so only the aircraft one shows.
		case (int) MenuController.ActionButton.entershipyardaircraft:
			referencesDaikonMenu.PanelMenuMainShipyardAircraftDown.GetComponent<MenuShipyardAircraftController>().Loadvehicle();
			
			if(SystemConfig.getInstance().getAppFree()){
				referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[2].Play();
			   referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[3].Play();
			}else{
				referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[0].Play();
			   referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[1].Play();
			}
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfTweenGroup>().Tweens[0].Play();
			referencesDaikonMenu.PanelMenuMainShipyardAircraftDown.GetComponent<dfTweenGroup>().Tweens[1].Play();
			referencesDaikonMenu.PanelShipyardInfo.GetComponent<dfTweenGroup>().Tweens[0].Play();	
			
			referencesDaikonMenu.PanelShipyardGroup.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelMainGroup.GetComponent<dfPanel>().IsEnabled= false;
			
			GAEvent evAircrafts = new GAEvent (Application.platform.ToString (), "SceneAircrafts");
			if (evAircrafts != null) {
				if (GoogleAnalytics.instance != null) {
					GoogleAnalytics.instance.Add (evAircrafts);
					GoogleAnalytics.instance.Dispatch ();
				}
			}
			
			ScreenShowShipYard = true;
			referencesDaikonMenu.PanelMenuMainShipyardAircraftDown.GetComponent<dfTweenGroup>().Tweens[1].Play();
			referencesDaikonMenu.PanelShipyardGroup.GetComponent<dfPanel>().IsEnabled= true;
				referencesDaikonMenu.PanelMainGroup.GetComponent<dfPanel>().IsEnabled= false;
				referencesDaikonMenu.dfButtonBackShipyard.IsVisible=false;
				referencesDaikonMenu.dfButtonBackAircraft.IsVisible=true;
				screenShowShipYardAircraft = true;
			break;
			
		// Reverses entershipyardaircraft: plays the exit tweens, enables the main group again,
		// clears both shipyard flags and loads the vehicle again.
		case (int) MenuController.ActionButton.exitshipyardaircraft:
			//configurar la barra de panelShipyardGroups
			referencesDaikonMenu.PanelMenuMainShipyardAircraftDown.GetComponent<dfTweenGroup>().Tweens[0].Play();
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfTweenGroup>().Tweens[1].Play();
			if(SystemConfig.getInstance().getAppFree()){
			   referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[3].Play();
			   referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[2].Play();
			}else{
			referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfTweenGroup>().Tweens[1].Play();
			referencesDaikonMenu.PanelMenuMainShipyardUp.GetComponent<dfTweenGroup>().Tweens[0].Play();
			}
			referencesDaikonMenu.PanelShipyardInfo.GetComponent<dfTweenGroup>().Tweens[1].Play();
				referencesDaikonMenu.PanelMainGroup.GetComponent<dfPanel>().IsEnabled= true;
				referencesDaikonMenu.PanelShipyardGroup.GetComponent<dfPanel>().IsEnabled= false;
				
			screenShowShipYardAircraft = false;
			ScreenShowShipYard = false;
			referencesDaikonMenu.PanelMenuMainShipyardAircraftDown.GetComponent<MenuShipyardAircraftController>().Loadvehicle();
			
			break;
		// Re-enables the main panels and hides the Facebook alert panel; no case in this class
		// opens that panel.
		case (int) MenuController.ActionButton.closeAlertFacebook:
			referencesDaikonMenu.PanelMenuMainUp.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelMenuMainDown.GetComponent<dfPanel>().IsEnabled= true;
			referencesDaikonMenu.PanelaAlertFacebook.SetActive(false);
			break;
		}
			
	}
}
