/*
 * On creation, plays a clip picked at random from deathClips through audioSoure and destroys its
 * own object two seconds later.
 */
using UnityEngine;

public class ZombieDestory : MonoBehaviour
{
    public AudioClip[] deathClips;
    private AudioClip deathClip;

    public AudioSource audioSoure;

    // Start is called before the first frame update
    void Start()
    {
        int ran = Random.Range(0, deathClips.Length);
        deathClip = deathClips[ran];
        audioSoure.clip = deathClip;
        audioSoure.Play();
        Destroy(this.gameObject, 2f);
    }

}
