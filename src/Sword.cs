/*
 * A melee weapon whose sprite, trigger collider and child particle effect are on only between
 * StartShooting and StopShooting. While the collider is on, anything it touches that has a
 * DamageReceiver takes Damage and a hit sound plays.
 */
using UnityEngine;
using Fabric;

public class Sword : Weapon {
	SpriteRenderer spriteRenderer;
	BoxCollider2D boxCollider;
	ParticlePlayground.PlaygroundParticlesC particles;

	/// <summary>
	/// Start hides all three parts, so the sword stays invisible and harmless until StartShooting.
	/// </summary>
	private void Start()
	{
		this.spriteRenderer = this.GetComponent<SpriteRenderer>();
		this.spriteRenderer.enabled = false;
		this.boxCollider = this.GetComponent<BoxCollider2D>();
		this.boxCollider.enabled = false;
		// Needs a child named SwordParticles, or this line throws.
		this.particles = this.transform.FindChild("SwordParticles").gameObject.GetComponent<ParticlePlayground.PlaygroundParticlesC>();
		this.particles.enabled = false;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		DamageReceiver dr = other.gameObject.GetComponent<DamageReceiver>();

		// Colliders without a DamageReceiver are ignored and play no sound.
		if (dr != null)
		{
			dr.OnReceivedDamage(this.Damage);
			Fabric.EventManager.Instance.PostEvent("SwordHit", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
		}

	}

	public override void StartShooting()
	{
		base.StartShooting();
		this.spriteRenderer.enabled = true;
		this.boxCollider.enabled = true;
		this.particles.enabled = true;
		Fabric.EventManager.Instance.PostEvent("WeaponSword", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	public override void StopShooting()
	{
		base.StopShooting();
		this.spriteRenderer.enabled = false;
		this.boxCollider.enabled = false;
		this.particles.enabled = false;
		// Stops the same WeaponSword event that StartShooting played.
		Fabric.EventManager.Instance.PostEvent("WeaponSword", EventAction.StopSound, null, Fabric.EventManager.Instance.gameObject);
	}
}
