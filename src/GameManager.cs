using UnityEngine;

/// <summary>
/// The scene's sound player: shots, outs and the level-complete sound.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public AudioClip outHit;
    public AudioClip levelComplete;
    AudioSource audioSource;

    private void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayShot(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void LevelComplete()
    {
        audioSource.PlayOneShot(levelComplete);
    }
}
