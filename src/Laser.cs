/*
 * A projectile that deactivates itself once no camera renders it. On trigger contact, it passes
 * its weapon's Damage to any DamageReceiver and counts a hit.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    [HideInInspector]
    public Weapon Weapon;

    void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }

    virtual protected void OnTriggerEnter2D(Collider2D other)
    {
        DamageReceiver receiver = other.gameObject.GetComponent<DamageReceiver>();
        if (receiver != null)
        {
            receiver.OnReceivedDamage(Weapon.Damage);
            GameManager.Instance.IncreaseHits();
        }
    }
}
