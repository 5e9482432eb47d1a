/*
 * When the ball collides with this object, it freezes the game, shows the game-over screen, stops
 * background audio, and vibrates if vibration is enabled.
 */
using UnityEngine;

public class gameover : MonoBehaviour
{
    private ui_manager Ui_Manager;
    public BoxCollider bx;
    sound_play sound_Play;
    void Awake()
    {
        sound_Play = FindObjectOfType<sound_play>();
        Ui_Manager = FindObjectOfType<ui_manager>();
        bx = GetComponent<BoxCollider>();

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            Time.timeScale = 0f;
            Ui_Manager.gameover();
            // A trigger collider raises no further collision callbacks, so these game-over steps
            // run only once.
            bx.isTrigger = true;
            int vibrationonoff = PlayerPrefs.GetInt("vibration");
            sound_Play.background_Stop();
            if (vibrationonoff == 0)
            {
                Handheld.Vibrate();

            }




        }



    }

}
