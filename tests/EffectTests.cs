// The effect scripts over the effect toolkit's replacement.
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void DetachedObjectPassesTopSpeedAndActivationToItsRoot()
	{
		GameObject root = Make("root", "child"), owner = Make("parent", "owner");
		ParticleSystem a = root.AddComponent<ParticleSystem>(), b = At(root, "child").AddComponent<ParticleSystem>();
		NcDetachObject d = NcDetachObject.Create(At(owner, "owner"), root);
		Assert.Same(root, d.TargetObject);
		// Speed set on the owner's parent does not reach the detached root, so a stays at 1. Set
		// on the owner itself, it passes to the root and its child.
		NsEffectManager.AdjustSpeedRuntime(owner, 3);
		Assert.Equal(1, a.playbackSpeed);
		NsEffectManager.AdjustSpeedRuntime(At(owner, "owner"), 2);
		Assert.Equal(new[] { 2f, 2f }, new[] { a.playbackSpeed, b.playbackSpeed });
		NsEffectManager.SetActiveRecursively(owner, false);
		Assert.False(root.activeSelf || At(root, "child").activeSelf);
		// With the target cleared, reactivating the owner no longer reaches root, so root stays
		// inactive.
		d.TargetObject = null;
		NsEffectManager.SetActiveRecursively(owner, true);
		Assert.False(root.activeSelf);
	}

	[Fact]
	public void DontActiveDestroysItsObjectWhenItFirstBecomesActive()
	{
		GameObject fx = Make("fx", ":H");
		fx.AddComponent<NcDontActive>();
		Run();
		// The first run leaves fx in place while it is inactive. Only activation followed by
		// another run destroys it, which == null then reports.
		Assert.NotNull(GameObject.Find("/fx") ?? (fx ? fx : null));
		fx.SetActive(true);
		Run();
		Assert.True(fx == null);
	}

	[Fact]
	public void SampleAndDelayScriptsRunWithoutEffect()
	{
		GameObject fx = Make("fx", "c");
		fx.AddComponent<EffectScriptSample>();
		fx.AddComponent<NcDisableDelayActive>();
		Run(3);
		Assert.True(fx.activeSelf && fx.transform.position == Vector3.zero && fx.GetComponentsInChildren<Transform>().Length == 2);
	}
}
