/*
 * Holds the global pause state in statics. paused mirrors whether Time.timeScale is 0, and
 * canPause gates the player's P-key toggle so that menus can freeze the game without the player
 * unpausing it. The attached component also quits the application on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paused : MonoBehaviour
{
    public static bool paused = false;
    public static bool canPause = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public static void Pause()
    {
        Time.timeScale = 0;
        paused = true;
    }

    public static void UnPause()
    {
        Time.timeScale = 1;
        paused = false;
    }

    public static void TogglePause()
    {
        paused = !paused;
        // Flips timeScale between 0 and 1: (0+1)%2 = 1 and (1+1)%2 = 0. This stays in step with
        // paused only while timeScale is 0 or 1.
        Time.timeScale = (Time.timeScale + 1) % 2;
    }

    public static void ToggleGame()
    {
        canPause = !canPause;
        TogglePause();
    }

    /// <summary>
    /// Clearing canPause stops PlayerTogglePause from resuming the game behind a menu.
    /// </summary>
    public static void HaltGame()
    {
        canPause = false;
        Pause();
    }
    public static void ResumeGame()
    {
        canPause = true;
        UnPause();
    }

    public static void PlayerTogglePause()
    {
        if (canPause)
        {
            TogglePause();
        }
    }
}
