using UnityEngine;

/// <summary>
/// Draws a full-screen blood overlay and takes health while a collider tagged "Player" is inside
/// this trigger and a zombie attack flag is set.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public Texture blood;
    private bool bloodimage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// OnGUI can run several times per frame, so health is taken only on the repaint event, once
    /// per frame.
    /// </summary>
    private void OnGUI()
    {
        if (bloodimage && Event.current.type == EventType.Repaint)
        {
            if (ZombieAI.handAttack)
            {

                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
                GameManger.Instance.DecreaseHealth();
            }
            if (ZombieAI.bitAttack)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
                GameManger.Instance.DecreaseHealth1();

            }

        }

    }
    private void OnTriggerEnter(Collider other)
    {
        // Enter and exit toggle one flag, so overlapping colliders tagged "Player" clear it when
        // the first one leaves.
        if (other.gameObject.tag == "Player")
        {
            bloodimage = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            bloodimage = false;
        }
    }

}
