/*
 * Pushes the shell forward with a random integer force from 40 to 69 when it wakes, then destroys
 * it half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShellRemover_Handler : MonoBehaviour
{
    void Awake()
    {
        GetComponent<Rigidbody>().AddForce(transform.forward * Random.Range(40, 70));
        StartCoroutine(delayed_ObjectPool_Destroyer());
    }
    IEnumerator delayed_ObjectPool_Destroyer()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
