/*
 * Removes its object once hitpoints drop to zero or below, leaving an instance of spawnobject at
 * the same position and rotation; Damage subtracts from hitpoints.
 */
using UnityEngine;

public class ZombieDeath : MonoBehaviour
{
    public Transform spawnobject;



    public float hitpoints = 100.0f;

    // Update is called once per frame
    void Update()
    {
        if (hitpoints <=0)
        {
            Instantiate(spawnobject, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }

    void Damage(float damage)
    {
        hitpoints = hitpoints - damage;
    }
}
