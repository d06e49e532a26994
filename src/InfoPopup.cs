/*
 * Shows a message on the HUD text at full white, waits the given duration, then fades its alpha
 * toward 0 over fadeTime and hides it. Each call numbers its message through the shown counter, so
 * only the latest call's coroutine fades or hides the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InfoPopup : MonoBehaviour {
    public static InfoPopup instance;
    [SerializeField]
    private Text messageText;
    private int shown;

    void Awake()
    {
        instance = this;
    }

    public void ShowMessage(string message, float duration, float fadeTime)
    {
        messageText.text = message;
        messageText.color = new Color(1, 1, 1, 1);
        messageText.gameObject.SetActive(true);
        StartCoroutine(hide(++shown, duration, fadeTime));
    }

    /// <summary>
    /// A newer message takes over the popup, so an older one's timing stops touching it.
    /// </summary>
    IEnumerator hide(int message, float duration, float fadeTime)
    {
        yield return new WaitForSeconds(duration);
        for (float t = 0; t < fadeTime && message == shown; t += Time.deltaTime)
        {
            // For fadeTime 2, t = 0.5 gives alpha 0.75; the loop can stop short of alpha 0, and
            // the hide below finishes it.
            messageText.color = new Color(1, 1, 1, 1 - t / fadeTime);
            yield return null;
        }
        if (message == shown)
            messageText.gameObject.SetActive(false);
    }
}
