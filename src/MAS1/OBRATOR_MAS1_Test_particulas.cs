/*
 * Awake caches the ParticleSystem on this GameObject and stops it. After that, every enable starts
 * a coroutine that waits 0.1 s, plays the particles for 0.2 s and then stops them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MAS1
{
    public class OBRATOR_MAS1_Test_particulas : MonoBehaviour
    {
        ParticleSystem particles;

        private void Awake()
        {
            particles = GetComponent<ParticleSystem>();
            particles.Stop();
        }

        void OnEnable()
        {
            StartCoroutine(TestEmitirYPararParticulas());
        }

        void Start()
        {
        }

        void Update()
        {
        }

        IEnumerator TestEmitirYPararParticulas()
        {
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the burst at this
            // point.
            yield return new WaitForSeconds(0.1f);
            particles.Play();
            yield return new WaitForSeconds(0.2f);
            particles.Stop();
        }
    }
}
