/// <summary>
/// Names for the particle systems listed in Particle.ParticleManager.
/// </summary>
public enum ParticleName
{
	Completion,
	Powder,
	Water,
	Bubbles
}
