/*
 * Handles a pick-up point. The first Player to enter the trigger is toggled off and on, finalSpot
 * is shown, the helicopter button, beacon mesh and map point are hidden, and OnPickingPosition is
 * raised. While enabled it also listens for GpUiManager.OnPickingupDummy to hide dummyPosition.
 */
using UnityEngine;

public class PickUpHandler : MonoBehaviour
{
    public GameObject finalSpot;
    public GameObject mapPoint;
    public GameObject dummyPosition;
    bool once;
    public GameObject heliBtn, FlyBtn;
    public delegate void PickUpPerson ();
    public static event PickUpPerson OnPickingPosition;
    void OnEnable()
    {
        GpUiManager.OnPickingupDummy += pickupDummyPlayer;
    }

    void OnDisable()
    {
        GpUiManager.OnPickingupDummy -= pickupDummyPlayer;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player") && !once)
        {
            // Turning the player off and on runs its OnDisable and OnEnable handlers.
            other.gameObject.SetActive(false);
            other.gameObject.SetActive(true);

            // Never reset, so later entries are ignored.
            once = true;


            finalSpot.SetActive(true);
            //Hide the beacon of spot area
            heliBtn.SetActive(false);
            // The second child must carry a SkinnedMeshRenderer.
            transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
            mapPoint.SetActive(false);
            if (OnPickingPosition != null)
            {
                OnPickingPosition();
            }
        }
    }

    public void pickupDummyPlayer()
    {
        if(dummyPosition != null)
        {
            dummyPosition.SetActive(false);
        }
    }
}
