/*
 * Runs the in-game pause overlay. Start lays out the pause button and parks the background and
 * five menu buttons below their anchors. DisplayPauseMenu freezes time and raises them on screen,
 * and HidePauseMenu lowers them again and resumes time. Update reads only the first touch. While
 * paused it resumes, reloads the level, returns to a menu scene, or toggles sound and vibration,
 * and otherwise it watches the pause button. GameType, kept in PlayerPrefs, decides which scenes
 * the Replay and Menu buttons load.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour {
    public GUITexture Play;
    public GUITexture Replay;
    public GUITexture Music;
    public GUITexture Vibration;
    public GUITexture Menu;
    public Texture2D Music_ON;
    public Texture2D Music_OFF;
    public Texture2D Vibration_ON;
    public Texture2D Vibration_OFF;
    public AudioClip ClickSound;
    public GUITexture Background;
    public GUITexture PauseBtn;
    public int isMusicOn;
    public GameObject GameMusic;

    public int GameType;

    public bool isPauseMode;

    void Start() {
        // Removes the music object by the same name the Menu button gives the instance it creates,
        // so menu music does not carry into this scene.
        Destroy(GameObject.Find("GameMusic"));
        GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>().HideAds();

        // GetInt returns 0 for a missing key, so 0 is treated as unset and stored as type 1.
        if (PlayerPrefs.GetInt("GameType") == 0)
        {
            GameType = 1;
            PlayerPrefs.SetInt("GameType", 1);
        }
        else GameType = PlayerPrefs.GetInt("GameType");

        isPauseMode = false;

        // Example at 1280 by 800: r = 100, so the pause button is 75 square at x = 605, y = 50.
        float r = Screen.height / 8.0f;

        Rect inset = PauseBtn.pixelInset;
        inset.width = r * 0.75f;
        inset.height = r * 0.75f;
        inset.x = Screen.width / 2f - r * 0.35f;
        inset.y = r * 0.5f;
        PauseBtn.pixelInset = inset;

        inset = Background.pixelInset;
        inset.width = Screen.width * 1.2f;
        inset.height = Screen.height * 1.2f;
        inset.x = -0.1f * Screen.width;
        // Every hidden element sits at y = -2 times its own height; HidePauseMenu uses the same
        // rule.
        inset.y = inset.height * -2;
        Background.pixelInset = inset;

        // At 1280 by 800, d ≈ 114.3 and buttons are ≈ 171.4 square. Play spans x ≈ 382.9–554.3 and
        // Replay starts at ≈ 725.7, and Menu at ≈ 554.3 fills the gap between them exactly.
        float d = Screen.height / 7.0f;

        inset = Play.pixelInset;
        inset.width = 1.5f * d;
        inset.height = 1.5f * d;
        inset.x = Screen.width / 2f - 2.25f * d;
        inset.y = inset.height * -2;
        Play.pixelInset = inset;

        inset = Replay.pixelInset;
        inset.width = 1.5f * d;
        inset.height = 1.5f * d;
        inset.x = Screen.width / 2f + 0.75f * d;
        inset.y = inset.height * -2;
        Replay.pixelInset = inset;

        inset = Music.pixelInset;
        inset.width = 1.5f * d;
        inset.height = 1.5f * d;
        inset.x = Screen.width / 2f - 2.25f * d;
        inset.y = inset.height * -2;
        Music.pixelInset = inset;
        // A volume of exactly 0 is the sound-off marker, and the Music toggle in Update reads the
        // same test.
        if (AudioListener.volume == 0) Music.texture = Music_OFF;
        else Music.texture = Music_ON;

        inset = Vibration.pixelInset;
        inset.width = 1.5f * d;
        inset.height = 1.5f * d;
        inset.x = Screen.width / 2f + 0.75f * d;
        inset.y = inset.height * -2;
        Vibration.pixelInset = inset;
        if (VibrationManager.GetIsActive()) Vibration.texture = Vibration_ON;
        else Vibration.texture = Vibration_OFF;

        inset = Menu.pixelInset;
        inset.width = 1.5f * d;
        inset.height = 1.5f * d;
        inset.x = Screen.width / 2f - 0.75f * d;
        inset.y = inset.height * -2;
        Menu.pixelInset = inset;
    }
    
    public void DisplayPauseMenu()
    {
        // A timeScale of 0 halts physics and FixedUpdate, so the paddles and puck freeze. Update
        // still runs, so the menu's touches are still handled.
        Time.timeScale = 0;

        // The background is 1.2 times the screen size, so y = -0.1 of the height centres it
        // vertically, just as x = -0.1 of the width does horizontally.
        float d = -0.1f * Screen.height;
        Rect inset = Background.pixelInset;
        inset.y = d;
        Background.pixelInset = inset;

        float s = Screen.height / 7.0f;
        // At a height of 800, s ≈ 114.3: Play and Replay go to y ≈ 457.1, Menu to ≈ 314.3, and
        // Music and Vibration to ≈ 171.4.
        float x = Screen.height / 2f + 0.5f * s;
        inset = Play.pixelInset;
        inset.y = x;
        Play.pixelInset = inset;

        x = Screen.height / 2f + 0.5f * s;
        inset = Replay.pixelInset;
        inset.y = x;
        Replay.pixelInset = inset;


        x = Screen.height / 2f - 2 * s;
        inset = Music.pixelInset;
        inset.y = x;
        Music.pixelInset = inset;

        x = Screen.height / 2f - 2 * s;
        inset = Vibration.pixelInset;
        inset.y = x;
        Vibration.pixelInset = inset;

        x = Screen.height / 2f - 0.75f * s;
        inset = Menu.pixelInset;
        inset.y = x;
        Menu.pixelInset = inset;
		
		isPauseMode = true;
    }
    
    public void HidePauseMenu()
    {

        float d = Background.pixelInset.height * -2;
        Rect inset = Background.pixelInset;
        inset.y = d;
        Background.pixelInset = inset;

        d = Play.pixelInset.height * -2;
        inset = Play.pixelInset;
        inset.y = d;
        Play.pixelInset = inset;

        d = Replay.pixelInset.height * -2;
        inset = Replay.pixelInset;
        inset.y = d;
        Replay.pixelInset = inset;

        d = Music.pixelInset.height * -2;
        inset = Music.pixelInset;
        inset.y = d;
        Music.pixelInset = inset;

        d = Vibration.pixelInset.height * -2;
        inset = Vibration.pixelInset;
        inset.y = d;
        Vibration.pixelInset = inset;

        d = Menu.pixelInset.height * -2;
        inset = Menu.pixelInset;
        inset.y = d;
        Menu.pixelInset = inset;

		isPauseMode = false;

        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update() {

        // GetKey is true on every frame the key is held, and repeated calls only reassign the same
        // positions.
        if (Input.GetKey(KeyCode.Escape)) DisplayPauseMenu();

        if (Input.touchCount != 0)
        {
            Touch touch = Input.GetTouch(0);

            if (isPauseMode)
            {
                if ((Play.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    audio.clip = ClickSound;
                    audio.Play();

                    HidePauseMenu();
                }

                if ((Play.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    audio.clip = ClickSound;
                    audio.Play();

                    HidePauseMenu();
                }

                if ((Replay.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    // timeScale is global and stays 0 across a scene load, so it is reset before
                    // loading.
                    Time.timeScale = 1;

                    audio.clip = ClickSound;
                    audio.Play();

                    if (GameType == 1) Application.LoadLevel("Level01");
                    else Application.LoadLevel("Level02");
                }

                if ((Menu.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    Time.timeScale = 1;

                    audio.clip = ClickSound;
                    audio.Play();

                    // The new instance is named so that the Start method of the next pause screen
                    // can find and destroy it.
                    GameObject music = (GameObject)Instantiate(GameMusic, new Vector3(0, 0, 0), Quaternion.identity);
                    music.name = "GameMusic";

                    GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>().ShowAds();

                    // Type 1 returns to the level list; any other stored value returns to the main
                    // menu.
                    if (GameType == 1) Application.LoadLevel("Levels"); else Application.LoadLevel("MainMenu");
                }

                if ((Music.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    if (AudioListener.volume == 0)
                    {
                        AudioListener.volume = 1;
                        AudioListener.pause = false;
                        Music.texture = Music_ON;

                        audio.clip = ClickSound;
                        audio.Play();
                    }
                    else
                    {
                        // Pausing the listener also halts every audio source. For that reason the
                        // click sound is played only when switching sound on.
                        AudioListener.volume = 0;
                        AudioListener.pause = true;
                        Music.texture = Music_OFF;
                    }
                }

                if ((Vibration.HitTest(touch.position)) && (touch.phase == TouchPhase.Ended))
                {
                    if (VibrationManager.GetIsActive())
                    {
                        VibrationManager.DisableVibration();
                        Vibration.texture = Vibration_OFF;
                    }
                    else
                    {
                        VibrationManager.EnableVibration();
                        Vibration.texture = Vibration_ON;
                        // StartVibration is called only on enabling, right after the state flips.
                        VibrationManager.StartVibration(200);
                    }
                }

            }
            else
            {
                // Opening reacts to Began, while all menu buttons react to Ended.
                if ((PauseBtn.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
                {
                    audio.clip = ClickSound;
                    audio.Play();
    
                    DisplayPauseMenu();
                }
            }
        }
        
    }
}
