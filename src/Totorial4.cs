/*
 * Shows the level-4 hint: the flag turns true at Start and false, with the object hidden, when
 * GotItbtn runs.
 */
using UnityEngine;

public class Totorial4 : MonoBehaviour {
    /// <summary>
    /// True while the hint shows.
    /// </summary>
    public static bool Totorial4_1;
    public static Totorial4 Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Totorial4_1 = true;
    }

    public void GotItbtn()
    {
        Totorial4_1 = false;
        gameObject.SetActive(false);
    }
}
