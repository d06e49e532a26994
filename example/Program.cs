// The start: plays the saved level (first argument) from typed commands, in frames of 1/60 s.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene scene = Scene.Build();
        // Set after Build, whose Engine.Clear empties PlayerPrefs, and before the first Frame,
        // which sends Awake and Start to the active objects just built; int.Parse throws on an
        // argument that is not a whole number.
        if (args.Length > 0)
            PlayerPrefs.SetInt(PlayerPrefsManager.CurrentLevelKey, int.Parse(args[0]));
        // This frame fills the Instance fields that Awake sets, such as PlayerController.Instance,
        // before any command uses them.
        Engine.Frame(1 / 60f);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] word = line.Trim().Split(' ');
            // Padding to three words leaves missing ones null, and TryParse then gives 0: a bare
            // "aim" sets the axis to 0, a bare "wait" runs one frame, and "gun" or "crouch"
            // without on or off falls to the help text.
            Array.Resize(ref word, 3);
            float.TryParse(word[1], out float a);
            float.TryParse(word[2], out float b);
            bool toggle = word[1] is "on" or "off", on = word[1] == "on";
            int frames = 1;
            switch (word[0])
            {
                case "fire": CrossPlatformInputManager.SetButtonDown("Fire1"); break;
                case "use": CrossPlatformInputManager.SetButtonDown("Use"); break;
                case "aim": CrossPlatformInputManager.SetAxis("Mouse Y", a); break;
                case "gun" when toggle: InputManager.instance.GunToogler(on); break;
                case "crouch" when toggle: InputManager.instance.CrouchToogler(on); break;
                case "pause": HudMenuHandler.Instance.PauseGame(); break;
                case "move": scene.Drag(a, b); break;
                // Seconds become frames at 60 per second: 0.5 gives 30, 0.01 rounds up from 0.6 to
                // 1, and 0 or less is raised to 1.
                case "wait": frames = Math.Max(1, (int)Math.Round(a * 60)); break;
                // continue skips the frames and the status line, so a wrong command leaves time
                // where it was.
                default: Console.WriteLine("commands: fire | use | aim N | gun on|off | crouch on|off | pause | move X Y | wait S"); continue;
            }
            // SetButtonDown stamps the current frameCount and GetButtonDown answers true only one
            // frame later, so the first of these frames sees the press.
            for (int i = 0; i < frames; i++)
                Engine.Frame(1 / 60f);
            // The aim axis is zeroed after the frames, and aim runs a single frame, so each aim
            // command turns the gun for 1/60 s only.
            CrossPlatformInputManager.SetAxis("Mouse Y", 0);
            Console.WriteLine(Status(scene));
        }
    }

    static string Status(Scene s)
    {
        Vector3 robot = PlayerController.Instance.transform.position;
        string step = Totorial4.Totorial4_1 ? "4_1" : Totorial6.totorial6_1 ? "6_1" : Totorial6.totorial6_2 ? "6_2" : Totorial6.totorial6_3 ? "6_3" : "none";
        return $"keys {s.keysCollected.text}{s.keysRequired.text} | lives {Constants.LivesLeft} bar {s.bar.fillAmount}"
            + (s.popup.gameObject.activeInHierarchy ? $" | popup \"{s.popup.text}\"" : "")
            + $" | plate door {Open(s.IsOpen("PlateDoor"))} | gun door {Open(s.IsOpen("GunDoor"))} | master door {Open(MasterDoor.isOpen)}"
            + $" | robot {robot.x:0.#},{robot.y:0.#} | block {(ItemPicker.Itempicked ? "held" : "down")}"
            + $" | gun {Gun.Instance.firePoint.rotation.eulerAngles.z:0} {(InputManager.instance.GunToogle ? "on" : "off")} | tutorial {step}"
            + (Constants.isGamePause ? " | paused" : "") + (Constants.isGameOver ? " | GAME OVER" : "");
    }

    static string Open(bool open) => open ? "open" : "shut";
}
