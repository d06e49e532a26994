using UnityEngine;

public class AudioManager : MonoBehaviour {
    public static AudioManager Instance;
    public AudioClip[] clips;
    public AudioSource sfxSource;

    void Awake()
    {
        Instance = this;
    }

    public void playSFX(string name)
    {
        sfxSource.PlayOneShot(GetClip(name));
    }

    /// <summary>
    /// Plays the clip in a loop on an object of its own named after it, which GameManager looks for
    /// before starting the music.
    /// </summary>
    public void playMusic(string name)
    {
        AudioSource music = new GameObject(name).AddComponent<AudioSource>();
        music.clip = GetClip(name);
        music.loop = true;
        music.Play();
    }

    private AudioClip GetClip(string name)
    {
        return System.Array.Find(clips, clip => clip.name == name);
    }
}
