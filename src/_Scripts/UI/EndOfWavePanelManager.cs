/*
 * Keeps the panel's child buttons locked for waitFramesForButtons frames after it appears, then
 * unlocks them. Disabling the panel resets the counter and locks the buttons again for the next
 * showing.
 */
using UnityEngine;

public class EndOfWavePanelManager : MonoBehaviour
{
    public float waitFramesForButtons = 60f;

    private int frames;
    void Start()
    {
        frames = 0;
        foreach (UnityEngine.UI.Button btn in gameObject.GetComponentsInChildren<UnityEngine.UI.Button>())
        {
            btn.interactable = false;
        }
    }

    void Update()
    {
        // Update keeps running while Time.timeScale is 0, so this delay still counts down with the
        // game halted.
        if (frames >= waitFramesForButtons)
        {
            foreach (UnityEngine.UI.Button btn in gameObject.GetComponentsInChildren<UnityEngine.UI.Button>())
            {
                btn.interactable = true;
            }
        }
        if (frames < waitFramesForButtons)
        {
            frames++;
        }
    }

    private void OnDisable()
    {
        // Start runs only once, so resetting here is what makes the delay apply each time the
        // panel reappears.
        frames = 0;
        foreach (UnityEngine.UI.Button btn in gameObject.GetComponentsInChildren<UnityEngine.UI.Button>())
        {
            btn.interactable = false;
        }
    }
}
