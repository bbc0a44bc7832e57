using UnityEngine;

/// <summary>
/// Marks where the carried person is dropped off; the first time the Player enters it,
/// OnDropingPosition is raised.
/// </summary>
public class DropPerson : MonoBehaviour
{
    public delegate void DropingPosition();

    public static event DropingPosition OnDropingPosition;

    bool once;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !once)
        {
            once = true;
            if (OnDropingPosition != null)
            {
                OnDropingPosition();
            }
        }
    }
}
