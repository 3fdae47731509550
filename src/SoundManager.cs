using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
    public AudioClip menuMusic, gameMusic;

    protected override void Awake()
    {
        base.Awake();
        // Kept across scene loads, so the game music outlives the menu that starts it.
        DontDestroyOnLoad(gameObject);
    }

    public void playMenuMusic()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = menuMusic;
        source.loop = true;
        source.Play();
    }

    public void playGameMusic()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = gameMusic;
        source.loop = true;
        source.Play();
    }
}
