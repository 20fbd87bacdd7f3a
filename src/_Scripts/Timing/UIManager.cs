/*
 * Shows one UI panel at a time by hiding all of them and then enabling the one requested. For each
 * panel it sets the game's pause state and the shared background colour. The game starts on the
 * menu with play halted. Other scripts call it for the wave label, the store, the end-of-wave
 * screen and game over, and StartOver reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Animation loseHeart;
    public GameObject MainPanel;
    public GameObject MenuPanel;
    public GameObject InGamePanel;
    public GameObject StorePanel;
    public GameObject EndOfWavePanel;
    public GameObject GameOverPanel;
    // Start is called before the first frame update
    void Start()
    {
        MenuPanel.SetActive(true);
        InGamePanel.SetActive(false);
        StorePanel.SetActive(false);
        EndOfWavePanel.SetActive(false);
        GameOverPanel.SetActive(false);

        Paused.HaltGame();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void WaveCount(int waveNum)
    {
        GameObject.Find("WaveText").GetComponent<Text>().text="WAVE "+waveNum;
    }

    public void playerHurt()
    {
        // Jumps the LoseHeart animation state to time 1 here and to 0 in playerGetHeart, instead
        // of playing it through.
        loseHeart["LoseHeart"].time = 1;

    }
    public void playerGetHeart()
    {
        loseHeart["LoseHeart"].time = 0;

    }

    public void ActivatePanel(string panelName)
    {
        MenuPanel.SetActive(false);
        InGamePanel.SetActive(false);
        StorePanel.SetActive(false);
        EndOfWavePanel.SetActive(false);
        GameOverPanel.SetActive(false);

        // An unknown name leaves every panel hidden and the pause state and colour unchanged.
        switch (panelName)
        {
            case ("MenuPanel"):
                MenuPanel.SetActive(true);
                Paused.HaltGame();
                PanelColor(new Color(0.2f, 0.5f, 0.8f, 0.5f));
                return;
            case ("InGamePanel"):
                InGamePanel.SetActive(true);
                Paused.ResumeGame();
                PanelColor(new Color(0, 0, 0, 0));
                return;
            case ("StorePanel"):
                StorePanel.SetActive(true);
                // The in-game panel stays visible under the store.
                InGamePanel.SetActive(true);
                // Must come after StorePanel.SetActive(true), because GameObject.Find only finds
                // active objects.
                GameObject.Find("StorePanel").GetComponent<StoreManager>().UpdateShieldPrice();

                Paused.HaltGame();
                PanelColor(new Color(0.2f, 0.5f, 0.8f, 0.7f));
                return;
            case ("EndOfWavePanel"):
                EndOfWavePanel.SetActive(true);
                Paused.HaltGame();
                PanelColor(new Color(0.2f, 0.5f, 0.8f, 0.5f));
                return;
            case ("GameOverPanel"):
                // Game over leaves the pause state as it is; the player's death handling has
                // already hidden the player and stopped its physics.
                GameOverPanel.SetActive(true);
                PanelColor(new Color(0, 0, 0, 0.75f));
                return;
        }
    }

    public void StartOver()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // LoadScene takes effect after this frame, so resetting the static coin values after the
        // call still happens before the new scene runs.
        CoinController.ResetStaticValues();
    }

    public void PanelColor(Color color)
    {
        MainPanel.GetComponent<Image>().color = color;
    }
}
