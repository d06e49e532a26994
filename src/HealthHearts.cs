/*
 * Keeps the player's lives in the shared Constants counters and shows them as a fill-image bar;
 * each hit plays a sound, may start a blood blink and can end the game at zero, while resetHealth
 * refills everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthHearts : MonoBehaviour
{
    public static HealthHearts Instance;

    public Image Bar;

    public bool BloodEffect;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Constants.LivesLeft = Constants.TotalLives;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void resetHealth()
    {
        Bar.fillAmount = 1;
        Constants.LivesLeft = Constants.TotalLives;
        bloodPingPong.instance.StopBlink();
    }
    public void ReduceLife()
    {
        AudioManager.Instance.playSFX("PlayerHealthDownSfx");
        if (BloodEffect)
        {
            bloodPingPong.instance.StartBlink();
        }

        Constants.LivesLeft -= 1;
        // With integer counters this truncates to whole percent, e.g. 2 of 3 lives gives 200/3 =
        // 66, so a fill of 0.66.
        Bar.fillAmount = ((Constants.LivesLeft * 100) / Constants.TotalLives) / 100f;
        // Lives are not clamped, so the isGameOver check keeps later hits from calling GameOver
        // again.
        if(Constants.LivesLeft <= 0 && !Constants.isGameOver)
        {
            Constants.gameOverReason = 1;
            PlayerController.Instance.GameOver(0.2f);
        }
    }
}
