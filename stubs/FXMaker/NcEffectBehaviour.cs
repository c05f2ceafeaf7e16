// Replacement of the effect toolkit's base behaviour (the toolkit can't be had here): the two
// notifications NsEffectManager sends to every effect script under an object.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	/// <summary>The speed of the effect changed; _bTopNode is true on the object the change started from.</summary>
	public virtual void OnUpdateEffectSpeed(float _fSpeed, bool _bTopNode) { }
	public virtual void OnSetActiveRecursively(bool _bActive) { }
}
