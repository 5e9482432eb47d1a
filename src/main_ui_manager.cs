/*
 * Drives the main menu. It shows the stored coin count and high score, handles the menu buttons,
 * app sharing and store links, and keeps the vibration toggle in sync with PlayerPrefs. A static
 * flag makes the five-second splash screen appear only on the first menu load of a run. The banner
 * ad is requested when the splash ends, or straight from Start on later loads, and only when the
 * network is reachable. Update also polls the back key so that pressing it twice exits the app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class main_ui_manager : MonoBehaviour
{
    public Text high_score;
    /// <summary>
    /// Static, so it survives scene reloads. Once the splash coroutine clears it, returning to the
    /// menu skips the splash.
    /// </summary>
    private static bool splash = true;
    string moreapp;
    string rate_us;
    bool clickedBefore = false;
    public GameObject shop_UI, setting_UI, splashscreen, vibrate_on, vibrate_off;
    public AdViewScene adViewScene;
    public Text coinshow;
    public AudioSource button,background;

    void Awake()
    {
        adViewScene = FindObjectOfType<AdViewScene>();
        if (splash)
        {
            splashscreen.SetActive(true);
            StartCoroutine(splash_screen());

        }
    }
    void Start()
    {
        rate_us = $"https://play.google.com/store/apps/details?id=" + Application.identifier;
        moreapp = "https://play.google.com/store/apps/developer?id=Sample+Game+Studio";
        coin_show();
        score_show();
        // On the first load splash is still true at this point, so loading the banner is left to
        // the splash coroutine instead of happening twice.
        if(!splash && Application.internetReachability != NetworkReachability.NotReachable)
        {
            adViewScene.LoadBanner();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        back_button();
        vibrate_button();

    }
    private void vibrate_button()
    {
        int vibrationonoff = PlayerPrefs.GetInt("vibration");
        // A value of 0 means vibration is on; gameover reads the same key with the same meaning.
        if (vibrationonoff == 0)
        {
            vibrate_on.SetActive(true);
            vibrate_off.SetActive(false);
        }
        else
        {
            vibrate_on.SetActive(false);
            vibrate_off.SetActive(true);
        }

    }
    /// <summary>
    /// Stores 1, so on the next frame vibrate_button hides vibrate_on and shows vibrate_off.
    /// </summary>
    public void virateon_button()
    {
        button.Play();
        PlayerPrefs.SetInt("vibration", 1);
    }
    /// <summary>
    /// Stores 0, which turns vibration on, and vibrates once as feedback.
    /// </summary>
    public void virateoff_button()
    {
        button.Play();
        PlayerPrefs.SetInt("vibration", 0);
        Handheld.Vibrate();

    }
    private void coin_show()
    {
        int coin = PlayerPrefs.GetInt("coin");
        coinshow.text = "" + coin;
    }
    private void score_show()
    {
        int score = PlayerPrefs.GetInt("score");
        high_score.text = "" + score;
    }
    IEnumerator splash_screen()
    {
        yield return new WaitForSeconds(5);
        splashscreen.SetActive(false);
        splash = false;
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            adViewScene.LoadBanner();
        }
    }



    public void play()
    {
        button.Play();
        SceneManager.LoadScene("sc");
    }
    public void more_app()
    {
        button.Play();
        Application.OpenURL(moreapp);

    }
    public void rateus()
    {
        button.Play();
        Application.OpenURL(rate_us);

    }
    public void setting()
    {
        button.Play();
        setting_UI.SetActive(true);
    }
    public void setting_close()
    {
        button.Play();
        setting_UI.SetActive(false);
        background.Stop();
    }
    public void shop()
    {
        button.Play();
        shop_UI.SetActive(true);
    }
    public void shop_close()
    {
        button.Play();
        shop_UI.SetActive(false);
    }
    public void share_app()
    {
        button.Play();
        // Builds an Android text-share intent with the product name as its subject and the store
        // listing link as its text, then starts it from Unity's current activity through the
        // Android Java bridge.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Application.productName);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), rate_us);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    public void exitgame()
    {
        button.Play();
        Application.Quit();
    }
    private void back_button()
    {
        // clickedBefore stops a second timer from starting while one is already running.
        if (Input.GetKeyDown(KeyCode.Escape) && !clickedBefore)
        {
            button.Play();
            Debug.Log($"Back Button pressed for the first time");
            clickedBefore = true;
            StartCoroutine(quitingTimer());
        }
    }
    IEnumerator quitingTimer()
    {
        // Waiting one frame first keeps the press that started the timer from counting as the
        // second press, because GetKeyDown stays true for that whole frame.
        yield return null;
        var counter = 0.0f;
        // The window lasts 1.5 seconds, summed from Time.deltaTime.
        while (counter < 1.5f)
        {
            counter += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log($"Back Button pressed for the second time. EXITING.....");
                Quit();
            }
            yield return null;
        }
        Debug.Log($"Timer finished...Back Button was NOT pressed for the second time within: '" + 1.5f + "' seconds");
        // Re-arms back_button, so a later press starts a fresh window.
        clickedBefore = false;
    }
    private void Quit()
    {
        // Only Android quits here; on other platforms the double press has no further effect.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.Quit();
        }
    }
}
