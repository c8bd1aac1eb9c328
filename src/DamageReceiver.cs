using UnityEngine;

/// <summary>
/// Takes damage from weapons; its object is hidden once Health reaches 0.
/// </summary>
public class DamageReceiver : MonoBehaviour
{
	public int Health;

	public void OnReceivedDamage(int damage)
	{
		Health -= damage;
		if (Health <= 0)
			gameObject.SetActive(false);
	}
}
