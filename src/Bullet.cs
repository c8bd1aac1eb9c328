using UnityEngine;

/// <summary>
/// A projectile that is spent, i.e. hidden, when it hits something that takes damage; a Laser
/// beam passes on.
/// </summary>
public class Bullet : Laser
{
	protected override void OnTriggerEnter2D(Collider2D other)
	{
		base.OnTriggerEnter2D(other);

		if (other.gameObject.GetComponent<DamageReceiver>() != null)
			gameObject.SetActive(false);
	}
}
