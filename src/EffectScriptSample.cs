/*
 * Empty NcEffectBehaviour subclass; every Unity callback here does nothing.
 */
using UnityEngine;

public class EffectScriptSample : NcEffectBehaviour
{
	void Awake(){}

	void Start(){}

	void Update(){}

	void FixedUpdate(){}

	public void LateUpdate(){}

	void OnDrawGizmos () {}
}
