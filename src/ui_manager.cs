/*
 * Runs the in-game menus. Each frame it handles Escape and refreshes the coin and score labels
 * from the PlayerPrefs keys "coin" and "score_int". The pause, resume, restart and home handlers
 * toggle the pause menu and Time.timeScale and play a click through sound_play. On start it builds
 * the share subject and message around a store link, and requests a banner from AdViewScene only
 * when the device reports some network reachability. Sharing writes a screenshot to a PNG in
 * persistent storage and hands it to NativeShare.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using AudienceNetwork;

public class ui_manager : MonoBehaviour
{
    public GameObject gameovermenu; //gameover window gameobject
    public GameObject pausemenu; // pausemenu window gameobject
    public Text showcoin; // show coin gameobject
    public Text main_bestscore; // mainscene best scores gameobject
    public Text gameover_bestscore; // gameoverscene best scores gameobject
    public Text gameover_score; // gameoverscene score gameobject

    public int score = 0; 
    /// <summary>
    /// Set for the whole run of ShareScreenshot, so repeated taps on share start only one capture
    /// at a time.
    /// </summary>
    bool isProcessing;
    string applink;
    string Message;
    string Subject;

    public sound_play sp;
    public AdViewScene adViewScene; // AdviewScene gameobject

    bool isgameover;
    void Awake()
    {
        sp = FindObjectOfType<sound_play>();
        adViewScene = FindObjectOfType<AdViewScene>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The store link is built from the app's own identifier, and Message below includes it.
        applink = "https://play.google.com/store/apps/details?id=" + Application.identifier; // app link store
        Subject = "I challenge you to beat my high score in " + Application.productName; // suggest the challenge
        Message = "I challenge you to beat my high score in " + Application.productName + ".. Get the Running Ball app from the link below. \nCheers\n\n" + applink; // suject & applink

        // Any reachability other than NotReachable, carrier or local network, counts as online. No
        // banner is requested when offline, and nothing here retries later.
        if (Application.internetReachability != NetworkReachability.NotReachable) // if internet reachability exit
        {
            adViewScene.LoadBanner(); // loadbanner
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the score label follows whatever was last saved to "score_int".
        back_buttonclick(); // if back button click, ui will be changed
        Show_coin(); // get coin data from PlayerPrefs 
        Show_gameover(); // get score data from PlayerPrefs
    }

    void back_buttonclick() // if back button click
    {
        // On Android the system back button arrives as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape)) // if back button click
        {
            if (isgameover) // when game over
            {
                pausemenu.SetActive(true); // pausemenu window active
                // A timeScale of 0 freezes time-based movement until a handler sets it back to 1.
                Time.timeScale = 0; // time stoped
            }
            else // when gmae play
            {
                sp.button_sound(); // button sound active
                SceneManager.LoadScene("firstscene"); // load first scene
                // timeScale is global and outlives scene loads, so it is reset here; LoadScene
                // takes effect on a later frame, after this line has run.
                Time.timeScale = 1; // time active
            }
        }   
    }
    public void Best_score()// display best score on UI
    {
        main_bestscore.text = "Best Score"; // main_bestscore shows "Best Score" text
        gameover_bestscore.text = "Best Score"; // gameover_bestscore shows "Best Score" text
    }

    void Show_coin()
    {
        int coin = PlayerPrefs.GetInt("coin"); // get coin data from PlayerPrefs
        showcoin.text = "" + coin; // show coin gameobject text 
    }

    void Show_gameover()
    {
        score = PlayerPrefs.GetInt("score_int"); // get score data from PlayerPrefs
        gameover_score.text = "" + score; // show gameover_score gameobject text
    }

    public void gameover() // when game is over
    {
        gameovermenu.SetActive(true); // gameover window gameobject active
        isgameover = true; // game is over
    }

    public void play() // when play is option
    {
        sp.button_sound(); // button sound play
        pausemenu.SetActive(false); // pausemenu window is unactive
        Time.timeScale = 1; // time play
    }

    public void restart() // when restart button click
    {
        sp.button_sound(); // button sound play
        SceneManager.LoadScene("sc"); // load "sc" scene
        Time.timeScale = 1; // time play
    }
    public void home() // when home button click
    {
        sp.button_sound(); // button sound play
        SceneManager.LoadScene("firstscene"); // load "firstscene" scene
        Time.timeScale = 1; // time play
    }

    /// <summary>
    /// Freezes time after the click starts, then pauses the button source, so the click is held and
    /// resumed by pause_close.
    /// </summary>
    public void pause() // when time stoped
    {
        sp.button_sound(); // button sound play
        sp.button_pause(); // button"s sound is pause

        pausemenu.SetActive(true); // pausemenu window is active
        Time.timeScale = 0; // time is stoped
    }

    public void pause_close() // when time is play
    {
        sp.button_sound(); // button sound play
        sp.button_UnPause(); // button"s sond has been unpaused

        pausemenu.SetActive(false); // pausemenu window is unactive
        Time.timeScale = 1; // time is play
    }

    public void share_button() // when share button is clicked
    {
        sp.button_sound(); // button sound play
        if (!isProcessing) // if not processing
            StartCoroutine(ShareScreenshot()); // start share screenshot
    }
   

    /// <summary>
    /// Clears isProcessing at its end, after the share request has been handed off.
    /// </summary>
    public IEnumerator ShareScreenshot()
    {
        isProcessing = true; // is processing

        // Waiting for the end of the frame lets ReadPixels copy a fully rendered frame instead of
        // a half-drawn one.
        yield return new WaitForEndOfFrame();

        // Sized to the current screen, so the PNG has the device's resolution.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true); // get texture
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0); // read pixels
        // Apply uploads the copied pixels; EncodeToPNG reads the texture's pixel data.
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG(); // encode png
        Destroy(screenTexture); // free the texture, only the png bytes are kept
        // The name comes from the current time down to the second, so shares in different seconds
        // produce separate files.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png"); // post in the path
        File.WriteAllBytes(destination, dataToSave);

        // In the editor the file is only saved and no share sheet opens.
        if (!Application.isEditor)
        {
            NativeShare share = new NativeShare();
            share.AddFile(destination); // add file in the destination
            share.SetSubject(Subject).SetText(Message); // subject mix message
            share.Share(); // share
        }

        isProcessing = false;
    }

    public void one_morechance() // when one moe chance
    {
        sp.background_sound(); // background sound
    }
}
