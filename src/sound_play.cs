/*
 * Thin wrappers that let UI events and ui_manager start, stop, pause and resume three
 * AudioSources: background music, a coin effect and a button click.
 */
using UnityEngine;

public class sound_play : MonoBehaviour
{
    public AudioSource coin;
    public AudioSource background;
    public AudioSource button;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void background_sound()
    {
        this.background.Play(); //background sound is on
    }
    public void background_Stop()
    {
        this.background.Stop(); // background soumd if off
    }
    public void coin_sound()
    {
        this.coin.Play(); //coin sound is on
    }
    public void button_sound()
    {
        button.Play(); //button sound is on
    }
    /// <summary>
    /// Pause keeps the playback position, so button_UnPause resumes from there, while Play restarts
    /// the clip.
    /// </summary>
    public void button_pause()
    {
        button.Pause(); //button sound is pause
    }
    public void button_UnPause()
    {
        button.UnPause(); // button sound is on
    }
}
