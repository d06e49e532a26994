/*
 * While blinking, sets the blood image's red alpha each frame to a triangle wave over time, from 0
 * up to 1 and back every 2 s; stopping clears it to transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class bloodPingPong : MonoBehaviour {
    public static bloodPingPong instance;
    [SerializeField]
    private Image blood;
    private bool blink;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (blink)
            blood.color = new Color(1, 0, 0, Mathf.PingPong(Time.time, 1));
    }

    public void StartBlink()
    {
        blink = true;
    }

    public void StopBlink()
    {
        blink = false;
        blood.color = new Color(1, 0, 0, 0);
    }
}
