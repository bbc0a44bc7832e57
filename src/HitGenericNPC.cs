/*
 * On trigger contact with an Enemy-tagged object on layer 13, plays its hit animation and applies
 * 15 damage through CharacterDamage, passing the Player-tagged object's transform.
 */
using UnityEngine;

public class HitGenericNPC : MonoBehaviour {


    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Enemy") && other.gameObject.layer == 13) {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            Debug.Log("hit123123");
            other.gameObject.GetComponent<Animation>().Play("hit");
            other.GetComponent<CharacterDamage>().ApplyDamage(15, Vector3.zero, Vector3.zero, player.transform);

        }
    }

}
