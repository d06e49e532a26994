using UnityEngine;

public class Totorial6 : MonoBehaviour {
    /// <summary>
    /// The step shown: 6_1 asks for the gun, 6_2 for aiming, 6_3 for a shot. None after the shot.
    /// </summary>
    public static bool totorial6_1, totorial6_2, totorial6_3;
    public static Totorial6 Instance;
    [SerializeField]
    private GameObject[] hints;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        showStep(1);
    }

    public void totorial6_2Start()
    {
        showStep(2);
    }

    public void totorial6_3Start()
    {
        showStep(3);
    }

    public void finishTotorial()
    {
        showStep(0);
    }

    private void showStep(int step)
    {
        totorial6_1 = step == 1;
        totorial6_2 = step == 2;
        totorial6_3 = step == 3;
        for (int i = 0; i < hints.Length; i++)
            hints[i].SetActive(i + 1 == step);
    }
}
