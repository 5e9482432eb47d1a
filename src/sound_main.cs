/*
 * Links two sliders to the exposed AudioMixer parameters "music" and "sound". Start restores the
 * slider positions from PlayerPrefs, the slider handlers write the mixer and preview the matching
 * clip, and Update copies the mixer values back to PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class sound_main : MonoBehaviour
{
    public AudioSource coin;
    public AudioSource background;
    public AudioMixer audioMixer;

    [Space(10f)]
    public Slider musicslider;
    public Slider soundslider;
    // Start is called before the first frame update
    void Start()
    {
        // Falls back to 0 when nothing has been saved yet.
        musicslider.value = PlayerPrefs.GetFloat("music", 0f);// get float data from PlayerPrefs
        soundslider.value = PlayerPrefs.GetFloat("sound", 0f);// get float data from PlayerPrefs
    }

    // Update is called once per frame
    void Update()
    {
        float music = 0f;
        float sound = 0f;
        audioMixer.GetFloat("music", out music); // get music's effect slider's percent float data from audioMixer slider
        audioMixer.GetFloat("sound", out sound); // get sound's effect slider's percent float data from audioMixer slider
        // Saving every frame means the last mixer value persists without an explicit save step.
        PlayerPrefs.SetFloat("music", music); // save music's percent on PlayerPrefs
        PlayerPrefs.SetFloat("sound", sound); // save sound's percent on PlayerPrefs
    }

    /// <summary>
    /// Plays background and stops coin so only the music being adjusted is heard; Setsoundvolumn
    /// does the reverse with the coin effect.
    /// </summary>
    public void Setmusicvolumn(float volumn)
    {
        audioMixer.SetFloat("music", volumn); // music slider's percent is on audioMixer 
        this.background.Play(); // background sound play
        this.coin.Stop(); // coin sound unactive
    }
    public void Setsoundvolumn(float volumn)
    {
        audioMixer.SetFloat("sound", volumn); // sound slider's percent is on audioMixer 
        this.coin.Play(); // coin sound play
        this.background.Stop(); // background sound unactive
    }
}
