/*
 * Holds the on-screen toggles that other scripts poll: Gun reads GunToogle before shooting and
 * ItemPicker reads UseToogle before picking up.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class InputManager : MonoBehaviour {

    public ButtonHandler left;
    public ButtonHandler right;
    public bool CrouchToogle;
    public bool GunToogle;
    public bool UseToogle=true;
    public static InputManager instance;
    void Awake()
    {
        left.SetAxisNeutralState();
        instance = this;
    }
    public void CrouchToogler(bool crouch)
    {
        CrouchToogle = crouch;
    }

    public void GunToogler(bool gun)
    {
        if (Totorial6.totorial6_1)
            Totorial6.Instance.totorial6_2Start();


        GunToogle = gun;
        // Gun mode and Use are kept exclusive. Turning the gun on turns Use off, which makes
        // ItemPicker drop any held item.
        UseToogle = !gun;
    }
}
