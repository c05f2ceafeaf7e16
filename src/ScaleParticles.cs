/*
 * Awake records each child particle system's start size, plus its renderer's length and velocity
 * scale when it has a renderer. Start then sets the object's scale to ScaleSize and rewrites each
 * value as the recorded one times ScaleSize.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class ScaleParticles : MonoBehaviour
{
	private IList<float> data = new List<float>();
	public float ScaleSize = 1.0f;
	
	void Awake()
	{
		var particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach(var par in particles)
		{
			data.Add(par.startSize);
			ParticleSystemRenderer renderer = par.GetComponent<ParticleSystemRenderer>();
			if(renderer)
			{
				data.Add(renderer.lengthScale);
				data.Add(renderer.velocityScale);
			}
		}
	}
	
	void Start()
	{
		gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
		
		// Index into data. It advances in the same order Awake filled the list, so the set and
		// order of children must match between Awake and Start.
		var par = 0;
		var particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach(var particle in particles)
		{
			// Multiplies by ScaleSize, so ScaleSize 1 keeps the recorded sizes.
			particle.startSize = data[par++]*ScaleSize;
			ParticleSystemRenderer renderer = particle.GetComponent<ParticleSystemRenderer>();
			if(renderer)
			{
				renderer.lengthScale = data[par++]*ScaleSize;
				renderer.velocityScale = data[par++]*ScaleSize;
			}
		}
	}
}
