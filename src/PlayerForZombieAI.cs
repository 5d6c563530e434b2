using UnityEngine;

/// <summary>
/// Firing makes a noise: every collider on zombieLayer within soundIntensity metres becomes aware
/// of the player.
/// </summary>
public class PlayerForZombieAI : MonoBehaviour
{
    public LayerMask zombieLayer;
    public float soundIntensity = 5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checks both the button and the axis so that any Fire1 control counts, held or analog.
        if (ControlFreak2.CF2Input.GetButton("Fire1") || ControlFreak2.CF2Input.GetAxis("Fire1") > 0.1)
        {
            Fire();
        }


    }
    public void Fire()
    {

        Collider[] hitColliders = Physics.OverlapSphere(transform.position, soundIntensity, zombieLayer);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            // Each collider in zombieLayer must have a ZombieAI component, or this call throws.
            hitColliders[i].GetComponent<ZombieAI>().onAware();

        }
    }
}
