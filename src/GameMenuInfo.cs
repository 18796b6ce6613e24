/*
 * Draws the in-level HUD and the pause, win and game-over overlays from GameController state, all
 * through Unity's immediate-mode OnGUI. Start sizes fonts from the screen, sets a 1920-wide
 * reference scale (GUIsF) for the buttons, and on Android or WP8 free builds shifts the HUD down
 * to leave a black strip at the top. Escape or the Menu button sets ShowScreenMenu, which makes
 * OnGUI draw the pause menu, and that menu freezes Time.timeScale while it is shown. The win and
 * game-over screens call SaveDataUser and SendDataGameCenter on every frame they are drawn, and
 * per-instance flags make each of these run once. The static ShowMenu is true while any overlay is
 * drawn.
 */
using UnityEngine;

public class GameMenuInfo : MonoBehaviour, WebServiceInterface {

    /// <summary>
    /// Static, so its value is shared by all instances and outlives scene loads. It is set true on
    /// each frame an overlay is drawn and false when an overlay button closes it or leaves the
    /// level.
    /// </summary>
    public static bool ShowMenu = false;
    public GUIText Score;
    public GUIText Life;
    public GUIStyle labelScores;
    /// <summary>
    /// Base size for the score labels, scaled in Start by scaleFactorScore.
    /// </summary>
    public int fontSize = 50;
    public GUISkin ScoreStyle;
    public Texture2D header;
    public Texture2D bgImage;
    public Texture2D fgImage;

    public GUISkin GuiSkinGameMenuButton;
    public GUISkin GuiSkinGameMenuLabel;
    public GUISkin GuiSkinGameMenuButtonExit;
    public GUIStyle GuiStyleGameMenuButton;
    public GUIStyle GuiStyleGameMenuLabel;
    public GUIStyle GuiStyleGameMenuButtonExit;
    /// <summary>
    /// These base sizes are multiplied by the aspect ratio in Start. For example, at 1920x1080, 8 *
    /// 1.78 gives a font size of 14.
    /// </summary>
    public int fontSizeGameMenuLabel = 8;
    public int fontSizeGameMenuButton = 8;

    public Texture2D TextureGameMenuBackground;

    /// <summary>
    /// Screen width divided by height, computed once in Start.
    /// </summary>
    private float scaleFactorScreenMenu;
    /// <summary>
    /// Per-instance pause flag. While it is true, OnGUI draws ScreenGameMenu on every frame.
    /// </summary>
    private bool ShowScreenMenu;

    /// <summary>
    /// Stays null when no GameCenterAndroid object exists in the scene.
    /// </summary>
    private CallJava callJava;


    public GUIStyle progress_empty;
    public GUIStyle progress_full;

    /// <summary>
    /// Found by name in Start and may be null. Every use checks it first.
    /// </summary>
    private GameObject gamemusicmenu;


    void Awake() {


    }

    void Start() {
        gamemusicmenu = GameObject.Find("Game Music");

        if (gamemusicmenu != null) {
            // The music is stopped for the level. The Exit and Menu buttons restart it only when
            // the sound setting is 1.
            gamemusicmenu.audio.Stop();

        }
        scaleFactorScreenMenu = (float)Screen.width / (float)Screen.height;
        GuiStyleGameMenuButtonExit = GuiSkinGameMenuButtonExit.GetStyle("button");
        GuiStyleGameMenuButtonExit.fontSize = (int)(fontSizeGameMenuButton * scaleFactorScreenMenu);
        GuiStyleGameMenuButton = GuiSkinGameMenuButton.GetStyle("button");
        GuiStyleGameMenuButton.fontSize = (int)(fontSizeGameMenuButton * scaleFactorScreenMenu);
        GuiStyleGameMenuLabel = GuiSkinGameMenuLabel.GetStyle("label");
        GuiStyleGameMenuLabel.fontSize = (int)(fontSizeGameMenuLabel * scaleFactorScreenMenu);

        GameObject callGameCenter = GameObject.Find("GameCenterAndroid");


        if (callGameCenter != null) {
            callJava = callGameCenter.GetComponent<CallJava>();
        }
        sWidth = Screen.width;
        // guiRatio maps a 1920-wide layout onto the real width, for example 1280 / 1920 = 0.667.
        // The buttons are laid out in these reference units and scaled by GUIsF.
        guiRatio = sWidth / 1920.0f;
        GUIsF = new Vector3(guiRatio, guiRatio, 1f);
        // The score font scales with screen height over the header texture width. For example,
        // 1080 / 512 = 2.11, so fontSize 50 becomes 105.
        scaleFactorScore = (float)Screen.height / (float)header.width;
        labelScores = ScoreStyle.GetStyle("Label");
        labelScores.fontSize = (int)(fontSize * scaleFactorScore);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
            if (SystemConfig.getInstance().getAppFree()) {
                // The HUD groups move down by 10% of the height, for example 108 px at 1080. The
                // Menu button moves down 100 reference units. On other builds both offsets stay 0.
                admobandroid = (int)(Screen.height * 0.10f);
                admobandroidmenu = 100;

            }

        }
        // A 1x1 black texture that is stretched for the top strip and the pause backdrop.
        textureBlack = new Texture2D(1, 1, TextureFormat.RGB24, false);
        textureBlack.SetPixel(1, 1, Color.black);
        textureBlack.Apply();

    }

    void Update() {
        // First Escape opens the pause menu, but not over the win or game-over screen. A second
        // Escape while it is open leaves for the main menu.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // timeScale has to be restored before loading, because ScreenGameMenu set it to 0, and
            // otherwise the next scene would start frozen.
            if (ShowScreenMenu) {
                Time.timeScale = 1;
                GameMenuInfo.ShowMenu = false;
                ShowScreenMenu = false;
                Application.LoadLevel("SceneMainv2");
            } else if (!GameController.getInstance().getisWin() && !GameController.getInstance().getGameOver()) {
                ShowScreenMenu = true;
            }
        }
    }

    float sWidth;
    float guiRatio;
    Vector3 GUIsF;
    /// <summary>
    /// Saved so that the scaled matrix used for the Menu button can be undone before the
    /// full-screen overlays, whose rects are in screen pixels.
    /// </summary>
    Matrix4x4 OldMatrix;

    /// <summary>
    /// Set only by SaveDataUser on a win, as 1000 times the level, and shown on the win screen.
    /// Otherwise it stays 0.
    /// </summary>
    private int creditswin;

    private int admobandroid;
    private float scaleFactorScore;
    private int admobandroidmenu;

    void OnGUI() {

        OldMatrix = GUI.matrix;

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
            if (SystemConfig.getInstance().getAppFree()) {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, (int)(Screen.height * 0.10f)), textureBlack, ScaleMode.StretchToFill);
            }
        }

        // Both HUD groups start at admobandroid, so they sit below the black strip on free mobile
        // builds.
        GUI.BeginGroup(new Rect(0, admobandroid, Screen.width, Screen.height));
        GUI.DrawTexture(new Rect(0, 0, Screen.width * 0.25f, Screen.height * 0.105f), header, ScaleMode.StretchToFill);
        GUI.Label(new Rect(0, 2, Screen.width * 0.20f, Screen.height * 0.05f), "Score: " + GameController.getInstance().getScore(), labelScores);
        // The remaining count is the level's enemy total minus the kills recorded so far.
        GUI.Label(new Rect(0, Screen.height * 0.05f, Screen.width * 0.20f, Screen.height * 0.05f), "Enemies: " + (Levels.totalenemies - GameController.getInstance().getEnemytotaldeath()), labelScores);
        GUI.EndGroup();

        GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width * 0.25f, admobandroid, Screen.width * 0.60f, Screen.height * 0.10f));
        // The bar width is the life fraction times 60% of the screen width. For example, half life
        // at 1920 wide gives 576 of 1152 px. The group starts at width/2 - 25%, so the bar spans
        // from 25% to 85% of the screen.
        float LengthBar = (GameController.getInstance().getPlayerlife() / GameController.getInstance().getPlayerlifestart()) * Screen.width * 0.6f;
        GUI.DrawTexture(new Rect(0, 0, Screen.width * 0.6f, Screen.height * 0.10f), bgImage, ScaleMode.StretchToFill);


        // Draw the foreground image
        GUI.DrawTexture(new Rect(0, 0, LengthBar, Screen.height * 0.10f), fgImage, ScaleMode.StretchToFill);

        GUI.EndGroup();

        // The origin is placed so that a 200-unit-wide button, scaled by GUIsF, ends flush with
        // the right edge.
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 200 * GUIsF.x, 1 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        // Pressing the button hides the joystick even when the win or game-over check below keeps
        // the menu closed. Time is frozen only when ScreenGameMenu is next drawn.
        if (GUI.Button(new Rect(0, admobandroidmenu, 200, 132), "Menu", GuiStyleGameMenuButtonExit)) {
            if ((PanelJoystick != null)) {
                PanelJoystick.IsVisible = false;
            }

            if (!GameController.getInstance().getisWin() && !GameController.getInstance().getGameOver()) {
                ShowScreenMenu = true;
            }

        }

        GUI.matrix = OldMatrix;
        // The overlays are drawn after the HUD so that they cover it. The win and game-over
        // conditions exclude each other, while the pause menu could be drawn together with them.
        if (ShowScreenMenu) {
            ScreenGameMenu();
        }

        if (GameController.getInstance().getisWin()) {
            ScreenGameWin();
        }

        if (GameController.getInstance().getGameOver() && !GameController.getInstance().getisWin()) {
            ScreenGameOVer();
        }


    }

    /// <summary>
    /// Drawn on every OnGUI frame while the game is over, so the save and report calls below rely
    /// on their one-shot flags.
    /// </summary>
    private void ScreenGameOVer() {


        if ((PanelJoystick != null)) {
            PanelJoystick.IsVisible = false;
        }
        GameMenuInfo.ShowMenu = true;
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
        SaveDataUser();
        SendDataGameCenter();

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureGameMenuBackground, ScaleMode.ScaleToFit);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width * 0.20f, Screen.height / 2 - Screen.height * 0.15f, Screen.width * 0.40f, Screen.height * 0.20f), "Game Over", GuiStyleGameMenuLabel);

        // The button is placed 360 reference units from the right edge and 700 units down.
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 360 * GUIsF.x, 700 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        if (GUI.Button(new Rect(0, 0, 315, 212), "Menu", GuiStyleGameMenuButton)) {
            GameMenuInfo.ShowMenu = false;
            ShowScreenMenu = false;
            // Clears the game-over state and the score before returning to the main scene.
            GameController.getInstance().setGameOver(false);
            GameController.getInstance().setScore(0);
            if (GameDataCloud.getInstance().getConfigurationSoundActive() == 1) {
                if (gamemusicmenu != null) {
                    gamemusicmenu.audio.Play();
                }
            }
            Application.LoadLevel("SceneMainv2");
        }

        GUI.matrix = Matrix4x4.TRS(new Vector3(40 * GUIsF.x, 700 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        if (GUI.Button(new Rect(0, 0, 315, 212), "Try Again!", GuiStyleGameMenuButton)) {
            GameMenuInfo.ShowMenu = false;
            ShowScreenMenu = false;
            GameController.getInstance().setGameOver(false);
            GameController.getInstance().setPlayerlife(1f);
            CameraController.weapon = false;
            GameController.getInstance().setisWin(false);
            GameController.getInstance().setScore(0);
            // Two level numbers share each scene: 1–2 load Scene1, 3–4 Scene2, 5–6 Scene3, 7–8
            // Scene4, and any other value loads Scene1.
            switch (GameController.getInstance().getGamelevelselected()) {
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
                    Application.LoadLevel("Scene4");
                    break;
                case 8:
                    Application.LoadLevel("Scene4");
                    break;
                default:
                    Application.LoadLevel("Scene1");
                    break;
            }


        }

        GUI.EndGroup();



    }
    /// <summary>
    /// One-shot guard. As an instance field it starts false again for each new instance created
    /// with a loaded scene.
    /// </summary>
    bool CheckSendDataGameCenter = false;

    /// <summary>
    /// The event label is "GameOver" or "GameWin", then " SceneLevel" with the level number, then
    /// ";" and the vehicle. For example, losing on level 3 gives "GameOver SceneLevel3;" followed
    /// by the vehicle. The event is sent and dispatched only if a GoogleAnalytics instance exists.
    /// </summary>
    private void SendDataGameCenter() {

        if (!CheckSendDataGameCenter) {
            CheckSendDataGameCenter = true;
            string name = "GameWin";
            if (GameController.getInstance().getGameOver() && !GameController.getInstance().getisWin()) {
                name = "GameOver";
            }
            GAEvent ev = new GAEvent(Application.platform.ToString(), name + " SceneLevel" + GameController.getInstance().getGamelevelselected() + ";" + GameDataCloud.getInstance().getVehicle());
            if (ev != null) {
                if (GoogleAnalytics.instance != null) {
                    GoogleAnalytics.instance.Add(ev);
                    GoogleAnalytics.instance.Dispatch();
                }
            }
            // The ranking update is sent only when a player ranking id is stored.
            if (!GameDataCloud.getInstance().getUuidplayerranking().Equals(string.Empty)) {
                WebServiceController.getInstance().sendPutRanking(GameDataCloud.getInstance().getUuidplayerranking());
            }
        }

    }
    bool CheckSaveDataUser = false;
    /// <summary>
    /// Adds this run's per-enemy kill counts and score to the stored cumulative totals, so running
    /// it twice would count the run twice; the flag prevents this. A win also adds 1000 times the
    /// level in credits, for example 4000 for level 4.
    /// </summary>
    private void SaveDataUser() {
        if (!CheckSaveDataUser) {
            CheckSaveDataUser = true;
            GameDataCloud.getInstance().setTotalenemy1deathaircraft(GameController.getInstance().getTotalenemy1deathaircraft() + GameDataCloud.getInstance().getTotalenemy1deathaircraft());
            GameDataCloud.getInstance().setTotalenemy2deathaircraft(GameController.getInstance().getTotalenemy2deathaircraft() + GameDataCloud.getInstance().getTotalenemy2deathaircraft());
            GameDataCloud.getInstance().setTotalenemy3deathaircraft(GameController.getInstance().getTotalenemy3deathaircraft() + GameDataCloud.getInstance().getTotalenemy3deathaircraft());
            GameDataCloud.getInstance().setTotalenemy4deathaircraft(GameController.getInstance().getTotalenemy4deathaircraft() + GameDataCloud.getInstance().getTotalenemy4deathaircraft());
            GameDataCloud.getInstance().setTotalenemy5deathaircraft(GameController.getInstance().getTotalenemy5deathaircraft() + GameDataCloud.getInstance().getTotalenemy5deathaircraft());
            GameDataCloud.getInstance().setTotalenemy6deathaircraft(GameController.getInstance().getTotalenemy6deathaircraft() + GameDataCloud.getInstance().getTotalenemy6deathaircraft());
            GameDataCloud.getInstance().setScore(GameController.getInstance().getScore() + GameDataCloud.getInstance().getScore());
            if (GameController.getInstance().getisWin()) {
                creditswin = 1000 * GameController.getInstance().getGamelevelselected();
                GameDataCloud.getInstance().setCredits(creditswin + GameDataCloud.getInstance().getCredits());
                // Only a win of the last unlocked level unlocks the next one, and the level stops at
                // the maximum instead of going past the last level.
                if (GameController.getInstance().getGamelevelselected() == GameDataCloud.getInstance().getLevel() && GameDataCloud.getInstance().getLevel() != SystemConfig.getInstance().getMaxLevels()) {
                    GameDataCloud.getInstance().setLevel(GameDataCloud.getInstance().getLevel() + 1);
                }
            }
            // Persists all the updates above in one save after they are made.
            ManagerPlayerPrefs.getInstance().SaveData();

        }
    }
    /// <summary>
    /// Win screen, drawn every frame while getisWin is true. SaveDataUser runs before the label, so
    /// creditswin already holds the earned amount on the first frame.
    /// </summary>
    private void ScreenGameWin() {
        GameMenuInfo.ShowMenu = true;
        if ((PanelJoystick != null)) {
            PanelJoystick.IsVisible = false;
        }
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
        SaveDataUser();
        SendDataGameCenter();


        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureGameMenuBackground, ScaleMode.ScaleToFit);
        GUI.Label(new Rect(0, Screen.height / 2 - Screen.height * 0.15f, Screen.width, Screen.height * 0.20f), "YOU WIN!\nCredits earned: " + creditswin, GuiStyleGameMenuLabel);

        // At 802 reference units, the 315-wide button is centred on the 1920 layout: (1920 - 315)
        // / 2 = 802.5.
        GUI.matrix = Matrix4x4.TRS(new Vector3(802 * GUIsF.x, 700 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        // Resets life, weapon and the win and game-over flags, and sets
        // MainMenucopia.ScreenShowGameLevels before loading the main scene.
        if (GUI.Button(new Rect(0, 0, 315, 212), "Menu", GuiStyleGameMenuButton)) {
            GameMenuInfo.ShowMenu = false;
            ShowScreenMenu = false;
            GameController.getInstance().setGameOver(false);
            GameController.getInstance().setPlayerlife(1f);
            CameraController.weapon = false;
            GameController.getInstance().setisWin(false);
            MainMenucopia.ScreenShowGameLevels = true;
            if (GameDataCloud.getInstance().getConfigurationSoundActive() == 1) {
                if (gamemusicmenu != null) {
                    gamemusicmenu.audio.Play();
                }
            }
            Application.LoadLevel("SceneMainv2");
        }

        GUI.EndGroup();





    }

    /// <summary>
    /// Pause overlay. timeScale is set to 0 on every frame it is drawn, and both of its buttons set
    /// it back to 1.
    /// </summary>
    private void ScreenGameMenu() {
        Time.timeScale = 0;
        GameMenuInfo.ShowMenu = true;
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
        // Black is drawn under the ScaleToFit background so that any letterbox area around the
        // image is filled.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBlack, ScaleMode.StretchToFill);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureGameMenuBackground, ScaleMode.ScaleToFit);
        GUI.Label(new Rect(Screen.width / 2 - Screen.width * 0.07f, Screen.height / 2 - Screen.height * 0.15f, Screen.width * 0.20f, Screen.height * 0.14f), "Menu", GuiStyleGameMenuLabel);
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - 360 * GUIsF.x, 700 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        if (GUI.Button(new Rect(0, 0, 315, 212), "Exit", GuiStyleGameMenuButton)) {
            Time.timeScale = 1;
            GameMenuInfo.ShowMenu = false;
            ShowScreenMenu = false;
            if (GameDataCloud.getInstance().getConfigurationSoundActive() == 1) {
                if (gamemusicmenu != null) {
                    gamemusicmenu.audio.Play();
                }
            }
            Application.LoadLevel("SceneMainv2");
        }
        GUI.matrix = Matrix4x4.TRS(new Vector3(40 * GUIsF.x, 700 * GUIsF.y, 0), Quaternion.identity, GUIsF);

        // Back restores time and shows the joystick again, which the Menu button hid.
        if (GUI.Button(new Rect(0, 0, 315, 212), "Back", GuiStyleGameMenuButton)) {
            Time.timeScale = 1;
            if ((PanelJoystick != null)) {
                PanelJoystick.IsVisible = true;
            }
            GameMenuInfo.ShowMenu = false;
            ShowScreenMenu = false;

        }

        GUI.EndGroup();
    }

    /// <summary>
    /// Callback required by WebServiceInterface. It is empty, so responses to the ranking request
    /// are not handled here.
    /// </summary>
    public void Request(object myobject, int operation, int HTTP_StatusCode) {
    }

    /// <summary>
    /// Optional joystick panel. Every use checks it for null before toggling its visibility.
    /// </summary>
    public dfPanel PanelJoystick;

    private Texture2D textureBlack;
}
