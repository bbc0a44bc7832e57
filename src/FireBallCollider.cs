/*
 * Moves a fireball forward 50 units per second along its local z axis and destroys it after 3
 * seconds. On touching an Environment-tagged collider it spawns the impact prefab and keeps
 * flying; on an Enemy-tagged one it spawns the impact and destroys itself at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBallCollider : MonoBehaviour {

    public GameObject Imapct;
    // Use this for initialization
    void Start () {
        StartCoroutine(DestroyObj());
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector3(0, 0, 50) * Time.deltaTime);
	}

    IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {

        Debug.Log("Trigger!!!!");
        if (other.gameObject.CompareTag("Environment"))
        {
            Debug.Log("Name: " + other.gameObject.name);
            Instantiate(Imapct, transform.position, transform.rotation);
        }

        if (other.gameObject.CompareTag("Enemy"))
        {
               Instantiate(Imapct, transform.position, transform.rotation);
               Destroy(gameObject);
        }

    }
}
