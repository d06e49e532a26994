// Replacement for Standard Assets' cross-platform input, written from its callers: virtual buttons and
// axes that the HUD's controls (here the host) set and the scripts read.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    static Dictionary<string, int> pressed = new();
    static Dictionary<string, float> axes = new();

    /// <summary>True only in the frame after SetButtonDown.</summary>
    public static bool GetButtonDown(string name) => pressed.TryGetValue(name, out int frame) && frame == Time.frameCount - 1;
    public static void SetButtonDown(string name) => pressed[name] = Time.frameCount;
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static void SetAxis(string name, float value) => axes[name] = value;
}

public class ButtonHandler : MonoBehaviour
{
    public string Name;

    public void SetAxisNeutralState() => CrossPlatformInputManager.SetAxis(Name, 0);
}
