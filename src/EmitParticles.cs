using UnityEngine;

/// <summary>
/// A singleton that bursts its scene-set emitter on request.
/// </summary>
public class EmitParticles<T> : Singleton<T> where T : MonoBehaviour
{
	public ParticleEmitter emitter;

	public void EmitTheParticles ()
	{
		emitter.Emit ();
	}
}

public class EmitShineParticles : EmitParticles<EmitShineParticles> { }

public class EmitSelectionParticle : EmitParticles<EmitSelectionParticle> { }

public class EmitCelebrationParticle : EmitParticles<EmitCelebrationParticle> { }
