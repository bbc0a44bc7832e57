using UnityEngine;
 
namespace UnityStandardAssets.Effects
{
    /// <summary>
    /// Scales the size and speed of every child particle system by multiplier once at start.
    /// </summary>
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        public float multiplier = 1;
 
        // Use this for initialization
        private void Start()
        {
            var systems = GetComponentsInChildren<ParticleSystem>();
            foreach (var system in systems)
            {
                system.startSize *= multiplier;
                system.startSpeed *= multiplier;
                //The scene seems less responsive to a small particle's lifetime so lerp it to keep it in a more appropriate range.
                system.startLifetime *= Mathf.Lerp(multiplier, 1, 0.5f);
                // Clear then Play restarts the systems so the scaled values apply to every
                // particle.
                system.Clear();
                system.Play();
            }
        }
    }
}
