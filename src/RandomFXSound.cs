using UnityEngine;

/// <summary>
/// Plays one clip chosen at random at start; fxClips must not be empty.
/// </summary>
public class RandomFXSound : MonoBehaviour
{
    public AudioClip[] fxClips;
    public AudioSource audioSoure;
    private AudioClip fxClip;


    // Start is called before the first frame update
    void Start()
    {
        // The int overload of Random.Range excludes the upper bound, so every index is valid.
        int random = Random.Range(0, fxClips.Length);
        fxClip = fxClips[random];

        audioSoure.clip = fxClip;
        audioSoure.Play();
    }

}
