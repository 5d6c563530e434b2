using UnityEngine;

/// <summary>
/// Plays one random hit clip at start; fxClips must not be empty.
/// </summary>
public class RandomHitSound : MonoBehaviour
{
    public AudioClip[] fxClips;
    public AudioSource audioSoure;
    private AudioClip fxClip;


    // Start is called before the first frame update
    void Start()
    {
        // Upper bound is exclusive, so the result is always a valid index into fxClips.
        int random = Random.Range(0, fxClips.Length);
        fxClip = fxClips[random];

        audioSoure.clip = fxClip;
        audioSoure.Play();
    }
}
