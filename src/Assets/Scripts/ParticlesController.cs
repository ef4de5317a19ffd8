/*
 * Steps a particle rate value down or up every two seconds through coroutines that the public
 * methods start; OnEnable must run first so that maxParticles starts at the emitter's rate over
 * time.
 */
using System.Collections;
using UnityEngine;

public class ParticlesController : MonoBehaviour
{
    private ParticleSystem particles;
    public float maxParticles;
    public float minParticles;
    // Use this for initialization
    void OnEnable()
    {
        particles = gameObject.GetComponent<ParticleSystem>();
        maxParticles = particles.emission.rateOverTime.constant;
    }

    public void DecreaseParticles()
    {
        StartCoroutine(_DecreseParticles());
    }


    public void IncreaseParticles()
    {
        StartCoroutine(_IncreaseParticle());
    }


    IEnumerator _DecreseParticles()
    {
        // Each step is a tenth of the starting value: 50 gives steps of 5, which reach zero after
        // about ten waits.
        float timeSlice = maxParticles / 10;
        while (maxParticles >= 0)
        {
            maxParticles -= timeSlice;
            yield return new WaitForSeconds(2f);
            if (maxParticles <= 0)
            {
                break;
            }
        }
        yield return null;
    }

    IEnumerator _IncreaseParticle()
    {
        float timeSlice = minParticles / 10;
        while (minParticles <= maxParticles)
        {
            // minParticles grows by a tenth of its starting value, and the new total is added to
            // maxParticles.
            minParticles += timeSlice;
            maxParticles += minParticles;
            yield return new WaitForSeconds(2f);
            if (maxParticles >= minParticles)
            {
                break;
            }
        }
        yield return null;
    }

}
