/*
 * Snaps bikeForPos to the world origin with zero rotation, either through setPos or whenever this
 * component is enabled or disabled.
 */
using UnityEngine;

public class OnlyTransformControl : MonoBehaviour
{
    Quaternion angles;
    public GameObject bikeForPos;

    public void setPos()
    {
        Debug.Log("setPosssdsdsds s");
        // Only the euler angles are set, so the result is always the identity rotation.
        angles.eulerAngles = new Vector3(0, 0, 0);
        bikeForPos.transform.rotation = angles;
        bikeForPos.transform.position = new Vector3(0, 0, 0);

    }

    void OnEnable()
    {
        Debug.Log("setPosssdsdsds s");
        angles.eulerAngles = new Vector3(0, 0, 0);
        bikeForPos.transform.rotation = angles;
        bikeForPos.transform.position = new Vector3(0, 0, 0);
    }


    void OnDisable()
    {
        Debug.Log("setPosssdsdsds s");
        angles.eulerAngles = new Vector3(0, 0, 0);
        bikeForPos.transform.rotation = angles;
        bikeForPos.transform.position = new Vector3(0, 0, 0);
    }

}
