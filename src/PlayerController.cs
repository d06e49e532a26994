/*
 * Registers the robot's instance and takes a life when an enemy bullet hits it; on game over it
 * sets the flag at once, then after the delay shows the game-over menu from Resources and hides
 * the HUD.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
    public static PlayerController Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.GetComponent<enemyBullet>())
            HealthHearts.Instance.ReduceLife();
    }

    public void GameOver(float delay)
    {
        Constants.isGameOver = true;
        StartCoroutine(showGameOver(delay));
    }

    IEnumerator showGameOver(float delay)
    {
        yield return new WaitForSeconds(delay);
        Instantiate(Resources.Load("Menu/GameOverMenu"));
        GameManager.Instance.HideHudMenu();
    }
}
