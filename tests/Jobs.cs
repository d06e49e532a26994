// One test a job, each played as the start plays it: the example's scene, frames of 1/60 s.
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (PlayerPrefs, Constants, static flags such as MasterDoor.isOpen,
/// and the console), which is why the assembly attribute above turns off parallel runs. Each test
/// begins with Start to build a fresh scene.
/// </summary>
public class Jobs
{
    /// <summary>
    /// This is rebuilt on every Start call, so a test that calls Start twice asserts against the
    /// second scene.
    /// </summary>
    Scene scene;
    /// <summary>
    /// The log is never cleared, so Played counts clip plays across every Start within one test.
    /// </summary>
    StringWriter log = new();

    /// <summary>
    /// The level and the optional setting are written after the scene is built but before its first
    /// frame, so that frame already sees them. For example, Start(2, SfxKey, 0) makes the test
    /// expect a volume of 0.
    /// </summary>
    void Start(int level = 0, string setting = null, int value = 0)
    {
        scene = Scene.Build();
        PlayerPrefs.SetInt(PlayerPrefsManager.CurrentLevelKey, level);
        if (setting != null)
            PlayerPrefs.SetInt(setting, value);
        Console.SetOut(log);
        Run(0);
    }

    /// <summary>
    /// The time bound is inclusive and t starts at 0, so Run(0) plays exactly one frame and Run(1)
    /// plays about 61; summing floats can shift the last frame.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t <= seconds; t += 1 / 60f)
            Engine.Frame(1 / 60f);
    }

    /// <summary>
    /// One frame is played so the scripts read the press.
    /// </summary>
    static void Press(string button)
    {
        CrossPlatformInputManager.SetButtonDown(button);
        Run(0);
    }

    static void Aim(float axis)
    {
        // The axis is reset after a single frame, so the aim moves once instead of on every later
        // frame.
        CrossPlatformInputManager.SetAxis("Mouse Y", axis);
        Run(0);
        CrossPlatformInputManager.SetAxis("Mouse Y", 0);
    }

    /// <summary>
    /// A frame is played after the drag so triggers at the new spot react.
    /// </summary>
    void Move(float x, float y)
    {
        scene.Drag(x, y);
        Run(0);
    }

    /// <summary>
    /// Splitting gives one more piece than there are matches, so two "play CoinCollect" lines give
    /// three pieces and a count of 2.
    /// </summary>
    int Played(string clip) => log.ToString().Split("play " + clip).Length - 1;

    [Fact]
    public void LevelStartSpawnsTheRobotAndResetsTheValues()
    {
        // Stale values are set first, so the assertions prove that Start(1) resets them.
        Constants.KeyCount = 3;
        Constants.isGameOver = true;
        Start(1);
        Assert.True(GameObject.FindGameObjectWithTag("Player"));
        Assert.Equal("0", scene.keysCollected.text);
        Assert.Equal("/ 5", scene.keysRequired.text);
        Assert.False(Constants.isGameOver);
        Assert.Equal(1, Played("Music"));
        Assert.Equal(1, AudioListener.volume);
        Assert.False(GameObject.Find("RateUsMenu(Clone)"));
    }

    [Fact]
    public void SavedSettingsMuteTheSoundAndShowRateUsOnItsLevelUntilRated()
    {
        Start(2, PlayerPrefsManager.SfxKey, 0);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(GameObject.Find("RateUsMenu(Clone)"));
        Start(2, PlayerPrefsManager.RateUsKey, 1);
        Assert.False(GameObject.Find("RateUsMenu(Clone)"));
    }

    [Fact]
    public void KeysOpenTheMasterDoorOnTheLevelsOwnCount()
    {
        Start(1);
        // Keys are collected at x = 0, 2, 4 and 6 on y = 6; the fifth, at x = 8, is taken only
        // after checking that four keep the door shut.
        for (int k = 0; k < 4; k++)
            Move(2 * k, 6);
        Assert.Equal("4", scene.keysCollected.text);
        Assert.False(MasterDoor.isOpen);
        Move(8, 6);
        Assert.True(MasterDoor.isOpen);
        Assert.Equal("Master Door Opened!", scene.popup.text);
        Assert.Equal(5, Played("CoinCollect"));
        // About 55 frames after the fifth key, the door object is gone and the popup is hidden.
        Run(0.9f);
        Assert.False(GameObject.Find("MasterDoor"));
        Assert.False(scene.popup.gameObject.activeSelf);
    }

    [Fact]
    public void PlateHoldsItsDoorOpenOnlyWhileStoodOn()
    {
        Start();
        Move(-3, 0);
        Assert.True(scene.IsOpen("PlateDoor"));
        Move(0, 0);
        Assert.False(scene.IsOpen("PlateDoor"));
    }

    [Fact]
    public void DoorGunShootsItsSwitchAndOpensItsDoorOnce()
    {
        Start();
        // Five seconds is about 301 frames. Exactly one MasterDoorOpen play shows the door opens
        // once.
        Run(5);
        Assert.True(scene.IsOpen("GunDoor"));
        Assert.Equal(1, Played("MasterDoorOpen"));
    }

    [Fact]
    public void EnemyGunFiresBulletsThatExpire()
    {
        Start();
        Run(1.1f);
        GameObject bullet = GameObject.Find("EnemyBullet(Clone)");
        Assert.True(bullet.transform.position.y > 0.6f);
        Run(5);
        Assert.False(bullet);
    }

    [Fact]
    public void GunAimsWithinItsLimitsAndFiresOnlyInGunMode()
    {
        Start();
        Press("Fire1");
        // Before gun mode is on, Fire1 plays no shot.
        Assert.Equal(0, Played("LazerShot"));
        InputManager.instance.GunToogler(true);
        Aim(1);
        // Aim(1) is expected to leave the fire point at 10 degrees, compared to two decimal
        // places.
        Assert.Equal(10, Gun.Instance.firePoint.rotation.eulerAngles.z, 2);
        Press("Fire1");
        Assert.Equal(1, Played("LazerShot"));
        Assert.True(GameObject.Find("Bullet(Clone)"));
        // Below 0 the angle reads near 360 and clamps to the top, as Gun's comment says.
        Aim(-10);
        Assert.Equal(186, Gun.Instance.firePoint.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void UsePicksUpAndDropsTheBlockAndTheGunForcesADrop()
    {
        Start();
        GameObject block = GameObject.FindGameObjectWithTag("Block");
        Press("Use");
        Assert.True(ItemPicker.Itempicked);
        Move(-3, 0);
        Press("Use");
        Assert.False(ItemPicker.Itempicked);
        // The dropped block alone keeps the plate door open after the player is moved away.
        Assert.True(scene.IsOpen("PlateDoor"));
        Press("Use");
        InputManager.instance.GunToogler(true);
        Run(0);
        Assert.False(ItemPicker.Itempicked);
        Assert.Null(block.transform.parent);
    }

    [Fact]
    public void EnemyBulletsCostLivesAndTheLastOneEndsTheGameOnce()
    {
        Start();
        // The player is placed in the enemy guns' line. After 2 s, one of ten lives is gone and
        // the bar reads 0.9.
        Move(-8, 3);
        Run(2);
        Assert.Equal(9, Constants.LivesLeft);
        Assert.Equal(0.9f, scene.bar.fillAmount);
        Run(8);
        Assert.Equal(1, Constants.LivesLeft);
        Assert.False(Constants.isGameOver);
        Run(1.3f);
        Assert.True(Constants.isGameOver);
        Assert.True(GameObject.Find("GameOverMenu(Clone)"));
        Assert.False(GameObject.FindGameObjectWithTag("HudMenu"));
        // The menu is removed and two more seconds are played, so a second game over would show up
        // as a new menu.
        UnityEngine.Object.Destroy(GameObject.Find("GameOverMenu(Clone)"));
        Run(2);
        Assert.False(GameObject.Find("GameOverMenu(Clone)"));
    }

    [Fact]
    public void PauseOpensItsMenuAndStopsTheGuns()
    {
        Start();
        HudMenuHandler.Instance.PauseGame();
        Run(3);
        Assert.True(GameObject.Find("PauseMenu(Clone)"));
        // Three paused seconds leave no bullets of either gun in the scene.
        Assert.False(GameObject.Find("EnemyBullet(Clone)"));
        Assert.False(GameObject.Find("DoorGunBullet(Clone)"));
    }

    [Fact]
    public void JumpTileLaunchesTheRobotUp()
    {
        Start();
        Move(-12, 0);
        Run(1);
        Assert.True(PlayerController.Instance.transform.position.y > 4);
    }

    [Fact]
    public void TutorialsStepOnWithUseThenGunAimAndShot()
    {
        Start(4);
        // Each tutorial flag clears at its step: Use ends tutorial 4, and gun mode, aim and shot
        // move tutorial 6 through its three hints.
        Assert.True(Totorial4.Totorial4_1);
        Press("Use");
        Assert.False(Totorial4.Totorial4_1);
        Assert.False(GameObject.Find("Totorial4"));
        Start(6);
        Assert.True(Totorial6.totorial6_1);
        InputManager.instance.GunToogler(true);
        Assert.True(Totorial6.totorial6_2);
        Aim(1);
        Assert.True(Totorial6.totorial6_3);
        Press("Fire1");
        Assert.False(Totorial6.totorial6_1 || Totorial6.totorial6_2 || Totorial6.totorial6_3);
        Assert.False(GameObject.Find("Hint3"));
    }
}
