using UnityEngine;

/// <summary>
/// Steps its particle system by real elapsed time, so the effect keeps moving while Time.timeScale
/// is 0 on the pause and result panels.
/// </summary>
public class ParticaleAnimator : MonoBehaviour
{
	double pre;
	ParticleSystem cacheParticle;

	void Awake()
	{
		cacheParticle = gameObject.GetComponent<ParticleSystem>();
	}

	// Use this for initialization
	void Start()
	{
		pre = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Real seconds since the last frame; restart is false so each call continues the effect
		// instead of rewinding it.
		float cur = Time.realtimeSinceStartup - (float)pre;
	
		cacheParticle.Simulate (cur, true, false);

		pre = Time.realtimeSinceStartup;
	}

}
