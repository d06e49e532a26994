// Does Unity's part: builds the prefabs and the scene as Unity would load them. Blank art: no sprites.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Holds the HUD parts that Program.Status reads back; Build fills them while it creates the live
/// objects and the prefabs that scripts load from Resources.
/// </summary>
public class Scene
{
    public Text keysRequired, keysCollected, popup;
    public Image bar;

    public static Scene Build()
    {
        // Clearing first resets objects, assets, PlayerPrefs and time, so a second Build starts
        // from nothing.
        Engine.Clear();
        var scene = new Scene();
        // Bullets come first so the guns below can point at them; each one leaves the scene
        // through Resources.Add and is only a prefab.
        GameObject shot = Bullet("Bullet"), enemyShot = Bullet("EnemyBullet"), doorGunShot = Bullet("DoorGunBullet");
        enemyShot.AddComponent<enemyBullet>();
        doorGunShot.AddComponent<DoorGunBullet>();
        // Constants.KeysPerLevel is read at each level index, so it needs at least
        // totalLevelsInGame entries; the names run Level00, Level01 and so on.
        for (int i = 0; i < Constants.totalLevelsInGame; i++)
        {
            Transform level = Make("Level0" + i, 0, 0).transform;
            Make("PlayerSpwnPoint", 0, 0, level).tag = "PlayerSpwnPoint";
            for (int k = 0; k < Constants.KeysPerLevel[i]; k++)
                Box(Make("Key" + k, 2 * k, 6, level), true).AddComponent<DoorKey>();
            GameObject block = Box(Make("Block", 3, 0, level), false);
            block.tag = "Block";
            // Layer 8 is the one bit of the picker's rayLayer mask, 1 << 8 = 256, so a
            // Physics2D.Raycast with that mask can hit the block.
            block.layer = 8;
            // A body makes the block's overlaps count as contacts, since Touch needs a Rigidbody2D
            // on one side of each pair.
            block.AddComponent<Rigidbody2D>();

            DoorSwitch plate = Box(Make("DoorSwitch", -3, 0, level, 2), true).AddComponent<DoorSwitch>();
            plate.doorToOpen = MakeDoor("PlateDoor", -3, 3, level);
            plate.ClosedSize = 0.5f;
            plate.OpenSize = 0.2f;
            EnemyGun enemyGun = Make("EnemyGun", -8, 0, level).AddComponent<EnemyGun>();
            // Set writes by reflection, private fields included; a field name that does not exist
            // makes GetField return null and SetValue throw NullReferenceException.
            Set(enemyGun, "FirePoint", Make("FirePoint", 0, 0.5f, enemyGun.transform).transform);
            enemyGun.bulletPrefab = enemyShot;
            DoorGun doorGun = Make("DoorGun", 8, -6, level).AddComponent<DoorGun>();
            Set(doorGun, "Gun", Make("Gun", 0, 0, doorGun.transform).transform);
            GameObject gunSwitch = Box(Make("DoorGunSwitch", 0, 1.5f, doorGun.transform), false);
            gunSwitch.tag = "DoorGunSwitch";
            Set(doorGun, "Switch", gunSwitch.transform);
            doorGun.doorToOpen = MakeDoor("GunDoor", 10, -6, level);
            doorGun.bulletPrefab = doorGunShot;

            Box(Make("JumpTile", -12, 0, level, 2), false).AddComponent<jumpTile>().force = 5;
            Make("MasterDoor", 12, 0, level).AddComponent<MasterDoor>();
            Make("Rocket", 14, 0, level).AddComponent<rocket>();
            // Only levels 4 and 6 get tutorial objects; Hint1 to Hint3 go into hints in that
            // order, so Totorial6's step n shows Hint n.
            if (i == 4)
                Make("Totorial4", 0, -2, level).AddComponent<Totorial4>();
            if (i == 6)
            {
                Totorial6 totorial = Make("Totorial6", 0, -2, level).AddComponent<Totorial6>();
                Set(totorial, "hints", Enumerable.Range(1, 3).Select(n => Make("Hint" + n, 0, 0, totorial.transform)).ToArray());
            }
            // Adding the level to Resources takes its whole tree out of the scene's object list,
            // so only copies made by Instantiate take part in frames.
            Resources.Add("Levels/Level0" + i, level.gameObject);
        }

        GameObject player = Box(Make("Player00", 0, 0), false);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Gun gun = player.AddComponent<Gun>();
        Transform arm = Make("ArmPivot", 0, 0, player.transform).transform;
        Set(gun, "armPivit", arm);
        gun.firePoint = Make("FirePoint", 0, -0.8f, arm).transform;
        Set(gun, "bulletPrefab", shot);
        Set(gun, "GunRotationSpeed", 120f);
        AudioSource moveSound = player.AddComponent<AudioSource>();
        moveSound.clip = new AudioClip { name = "GunMove" };
        Set(gun, "gunMoveSound", moveSound);
        ItemPicker picker = player.AddComponent<ItemPicker>();
        Set(picker, "rayLayer", (LayerMask)(1 << 8));
        Set(picker, "PickableItemPos", Make("CarryPoint", 0.6f, 0, player.transform).transform);
        player.AddComponent<PlayerController>();
        Resources.Add("Player00", player);

        GameObject audio = Make("AudioManager", 0, 0);
        audio.tag = "AudioManager";
        AudioManager manager = audio.AddComponent<AudioManager>();
        // AudioManager finds clips by exact name, so these strings are the names its callers must
        // pass.
        manager.clips = new[] { "CoinCollect", "MasterDoorOpen", "LazerShot", "PlayerHealthDownSfx", "Music" }.Select(n => new AudioClip { name = n }).ToArray();
        manager.sfxSource = audio.AddComponent<AudioSource>();
        Resources.Add("Menu/AudioManager", audio);
        foreach (string menu in new[] { "PauseMenu", "RateUsMenu", "GameOverMenu" })
            Resources.Add("Menu/" + menu, Make(menu, 0, 0));

        // The HUD, InputManager and GameManager stay in the scene, not in Resources, so the first
        // frame awakes them.
        GameObject hud = Make("HudMenu", 0, 0);
        hud.tag = "HudMenu";
        HudMenuHandler handler = hud.AddComponent<HudMenuHandler>();
        Set(handler, "KeysRequiredText", scene.keysRequired = UI<Text>("KeysRequired", hud));
        Set(handler, "KeysCollectedText", scene.keysCollected = UI<Text>("KeysCollected", hud));
        HealthHearts hearts = hud.AddComponent<HealthHearts>();
        // The scene keeps its own references to the texts, bar and popup, so Status reads what the
        // scripts wrote into them.
        hearts.Bar = scene.bar = UI<Image>("Bar", hud);
        hearts.BloodEffect = true;
        Set(hud.AddComponent<bloodPingPong>(), "blood", UI<Image>("Blood", hud));
        Set(hud.AddComponent<InfoPopup>(), "messageText", scene.popup = UI<Text>("Popup", hud));
        scene.popup.gameObject.SetActive(false);
        InputManager input = Make("InputManager", 0, 0).AddComponent<InputManager>();
        input.left = UI<ButtonHandler>("Left", input.gameObject);
        input.right = UI<ButtonHandler>("Right", input.gameObject);
        // Both buttons name the Horizontal axis, so neutralising either one sets that one axis to
        // 0.
        input.left.Name = input.right.Name = "Horizontal";
        Make("GameManager", 0, 0).AddComponent<GameManager>();
        return scene;
    }

    /// <summary>Drags the robot there and holds it still, as in the editor.</summary>
    public void Drag(float x, float y)
    {
        // With no gravity and no collision response in this engine, zero velocity keeps the robot
        // where it is put.
        PlayerController.Instance.transform.position = new Vector3(x, y);
        PlayerController.Instance.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }

    /// <summary>
    /// Find returns the first active object of that name, or null, which makes this throw when no
    /// such door is active.
    /// </summary>
    public bool IsOpen(string door) => GameObject.Find(door).GetComponent<Door>().isOpen;

    /// <summary>A wider object is as much flatter: width by 1 / width.</summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, float width = 1)
    {
        var g = new GameObject(name);
        // The parent goes in before localPosition, so x and y are relative to it, or world
        // coordinates when it is null.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y);
        g.transform.localScale = new Vector3(width, 1 / width, 1);
        return g;
    }

    /// <summary>
    /// The size is scaled by the object's own localScale in collisions: 1 on a width-2 object
    /// covers 2 by 0.5, and bullets are 0.2 square.
    /// </summary>
    static GameObject Box(GameObject g, bool trigger, float size = 1)
    {
        Collider2D box = g.AddComponent<Collider2D>();
        box.size = new Vector2(size, size);
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Bullet(string name)
    {
        GameObject bullet = Box(Make(name, 0, 0), false, 0.2f);
        bullet.AddComponent<Rigidbody2D>();
        Resources.Add("Bullets/" + name, bullet);
        return bullet;
    }

    static Door MakeDoor(string name, float x, float y, Transform level)
    {
        Door door = Make(name, x, y, level).AddComponent<Door>();
        Set(door, "D1", Make("D1", 0, 1, door.transform).transform);
        Set(door, "D2", Make("D2", 0, -1, door.transform).transform);
        door.ClosedSize = 2;
        door.OpenSize = 0.1f;
        return door;
    }

    static T UI<T>(string name, GameObject parent) where T : Component, new() => Make(name, 0, 0, parent.transform).AddComponent<T>();

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
