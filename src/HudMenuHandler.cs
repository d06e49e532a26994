/*
 * Shows the key counter as collected / required for the current level. DoorKey calls
 * UpdateKeyCount after each pickup. PauseGame opens the pause menu, freezes time and hides the
 * HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudMenuHandler : MonoBehaviour {
    [SerializeField]
    private Text KeysRequiredText;
    [SerializeField]
    private Text KeysCollectedText;


    public static HudMenuHandler Instance;
	void Start () {
        Instance = this;

        KeysRequiredText.text = "/ " + Constants.KeysPerLevel[Constants.CurrentLevel];
        UpdateKeyCount();
    }

    public void PauseGame()
    {
        Constants.isGamePause = true;
        Instantiate(Resources.Load("Menu/PauseMenu"));
        // timeScale 0 stops physics and WaitForSeconds coroutines, such as the guns' firing, until
        // it is raised again.
        Time.timeScale = 0;
        GameManager.Instance.HideHudMenu();
    }

    public void UpdateKeyCount()
    {
        KeysCollectedText.text = ""+Constants.KeyCount;
    }
}
