/*
 * Links an owner to a separate root object so effect speed and activation changes reach that root
 * through NsEffectManager; Create adds the component to the owner and stores the root.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
	public GameObject	TargetObject;

	public static NcDetachObject Create( GameObject _owner, GameObject _root )
	{
		NcDetachObject clsDetach = _owner.AddComponent<NcDetachObject>();
		clsDetach.TargetObject = _root;
		return clsDetach;
	}
	public override void OnUpdateEffectSpeed( float _fSpeed, bool _bTopNode )
	{
		if ( _bTopNode )
		{
			NsEffectManager.AdjustSpeedRuntime( TargetObject, _fSpeed );
		}
	}
	public override void OnSetActiveRecursively( bool _bActive )
	{
		if ( TargetObject != null )
		{
			NsEffectManager.SetActiveRecursively( TargetObject, _bActive );
		}
	}
}
