/*
 * Debug behaviour that maps digit keys 0 to 9 to Time.timeScale: pause at 0, normal speed at 5,
 * sixteen times speed at 9.
 */
using UnityEngine;

public class TimerSetter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // At timeScale 0, Update still runs every frame, so pressing another digit key resumes
        // play.
        if (Input.GetKeyUp(KeyCode.Alpha0))
        {
            Time.timeScale = 0f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            // Keys 1 to 4 double at each step (0.1, 0.2, 0.4, 0.8), and keys 6 to 9 keep doubling
            // from 1 up to 16.
            Time.timeScale = 0.1f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            Time.timeScale = 0.2f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            Time.timeScale = 0.4f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha4))
        {
            Time.timeScale = 0.8f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha5))
        {
            Time.timeScale = 1.0f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha6))
        {
            Time.timeScale = 2f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha7))
        {
            Time.timeScale = 4f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha8))
        {
            Time.timeScale = 8f;
        }

        if (Input.GetKeyUp(KeyCode.Alpha9))
        {
            Time.timeScale = 16f;
        }


    }
}
