/*
 * Builds a level scene. In Awake it loads the level prefab chosen by
 * PlayerPrefsManager.CurrentLevel and spawns the player prefab at the PlayerSpwnPoint object. In
 * Start it makes sure an AudioManager exists, applies the sfx setting to global volume, resets
 * shared Constants flags, caches the HUD, and starts music, ads and the rate-us check. Instance is
 * set in Awake, so other scripts can call HideHudMenu and ShowHudMenu, which use the hudMenu
 * reference cached in Start.
 */
using UnityEngine;
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    private GameObject hudMenu;
    void Awake()
    {
        Constants.KeyCount = 0;
        // Copied into Constants so that DoorKey and HudMenuHandler index KeysPerLevel with the
        // loaded level.
        Constants.CurrentLevel = PlayerPrefsManager.CurrentLevel;
        Instance = this;//now we can access game manager's value from anywhere in the code very easily
        InitializeLevel();
        InitializeCharacter();
        rocket.finish = false;
    }
    void Start()
    {

        //for avoiding multiple instances, can't use singleton for audiomanager
        if (!GameObject.FindGameObjectWithTag("AudioManager"))
            Instantiate(Resources.Load("Menu/AudioManager"));
        if (PlayerPrefsManager.GetSfxStatus())
        {
            // AudioListener.volume is global, so turning sound effects off also silences music.
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        //reset all the necessary values
        ResetValues();
        hudMenu = GameObject.FindGameObjectWithTag("HudMenu");
        Debug.LogError(hudMenu.name);
        // Skips starting music when an object named Music already exists.
        if (GameObject.Find("Music") == null)
        {
            AudioManager.Instance.playMusic("Music");
        }
        AdsManager.Instance.LoadAllAds();
        CheckForRateUs();
    }
    private void ResetValues()
    {
        Constants.Score = 0;
        Gun.aim = false;// gun shot is waiting for any touch
        Constants.KeyCount = 0;
        rocket.finish = false;
        Constants.isParkingComplete = false;
        Constants.isGameOver = false;
        Constants.isGamePause = false;
        Constants.isCameraAnimation = true;
        Constants.LevelPlayTime = 0;
    }
    void Update()
    {

    }

    private void InitializeCharacter()
    {
        Vector3 playerSpawnPos = GameObject.FindGameObjectWithTag("PlayerSpwnPoint").transform.position;

        if(Constants.modeSpecificCharacterSelection)
        {
            // The prefab name is a string concatenation. For example, mode 1 with character 2
            // loads Resources/Player12.
            Instantiate(Resources.Load("Player" + Constants.CurrentMode + Constants.CurrentCharacter), playerSpawnPos, Quaternion.identity);
        }
       else if (Constants.ModeSelectedCharacters)
        {
            Instantiate(Resources.Load("Player" + Constants.modeSelectedCharacterName), playerSpawnPos, Quaternion.identity);
        }
        else
        {
            // For example, character 3 loads Player03.
            Instantiate(Resources.Load("Player0" + Constants.CurrentCharacter), playerSpawnPos, Quaternion.identity);
        }

    }
    private void InitializeLevel()
    {
        
        // For example, level 5 loads Levels/Level05.
        Instantiate(Resources.Load("Levels/Level0" + PlayerPrefsManager.CurrentLevel));
    }
    private void CheckForRateUs()
    {
        // Shown only while the player has not rated yet and only on level
        // rateUsManagerShowingLevel, which is 2.
        if (!PlayerPrefsManager.GetRateUsStatus() && Constants.CurrentLevel == Constants.rateUsManagerShowingLevel)
            Instantiate(Resources.Load("Menu/RateUsMenu"));
    }

    public void HideHudMenu()
    {
        // The checks make repeated hide or show calls harmless.
        if (hudMenu.activeSelf)
        {
            hudMenu.SetActive(false);
        }
    }
    public void ShowHudMenu()
    {
        if (!hudMenu.activeSelf)
        {
            hudMenu.SetActive(true);
        }
    }
}
