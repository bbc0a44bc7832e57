/*
 * Applies a single explosion impulse to nearby rigidbodies, scaled by the ParticleSystemMultiplier
 * on the same object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace UnityStandardAssets.Effects
{
    public class ExplosionPhysicsForce : MonoBehaviour
    {
        public float explosionForce = 4f;
        // Use this for initialization

        private IEnumerator Start()
        {
            //Wait for one frame

            yield return null;
            float multiplier = GetComponent<ParticleSystemMultiplier>().multiplier;
            // The radius scales with the multiplier. With a multiplier of 2, the sphere is 20
            // units, the force is 8 with the default 4, and the upward modifier is 2.
            float r = 10*multiplier;
            var cols = Physics.OverlapSphere(transform.position, r);
            var rigidbodies = new List<Rigidbody>();
            // A rigidbody with several colliders is added once, so it gets the impulse only once.
            foreach (var col in cols)
            {
                if (col.attachedRigidbody != null && !rigidbodies.Contains(col.attachedRigidbody))
                {
                    rigidbodies.Add(col.attachedRigidbody);
                }
            }
            foreach (var rb in rigidbodies)
            {
                rb.AddExplosionForce(explosionForce*multiplier, transform.position, r, 1.0f*multiplier, ForceMode.Impulse);
            }
        }
    }
}
