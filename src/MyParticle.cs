/*
 * Plays this object's ParticleSystem on request.
 */
using UnityEngine;

public class MyParticle : MonoBehaviour {

    private ParticleSystem particle;
	void Start () {
	    particle = GetComponent<ParticleSystem>();
	}

    public void Play()
    {
        // Guards against a missing ParticleSystem or a call that comes before Start.
        if (particle != null)
        {
            particle.Play();
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
