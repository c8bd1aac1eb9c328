/*
 * Fires a four-pellet spread per shot. Every pellet starts at the parent's position with the same
 * rotation, and only the force direction differs, tilted about z from this object's up axis. Each
 * pellet counts as a separate shot, and one shotgun sound plays per volley.
 */
using UnityEngine;
using Fabric;

public class ShotgunWeapon : BulletWeapon
{
    /// <summary>
    /// Full angle in degrees to each outer pellet, with the inner pair at half of it. With 30,
    /// pellets go at -15, +15, -30 and +30 degrees, and none goes straight ahead.
    /// </summary>
    public float SpreadAngle;

    void Start()
    {
        bulletPool = GameObject.Find("ObjectPools/ShotgunBulletPool").GetComponent<ObjectPool>();
    }

    protected override void EmitBullet()
    {
        Vector3 pos = transform.parent.transform.position;
        Quaternion rot = transform.parent.transform.rotation;

        var bullet = bulletPool.GetObject();
        bullet.GetComponent<Bullet>().Weapon = this;
        bullet.transform.position = pos;
        bullet.transform.rotation = rot * Quaternion.Euler(0.0f, 0.0f, 90.0f);
        // Rotating the up vector before scaling tilts only the direction, so each pellet's force
        // magnitude stays BulletSpeed.
        bullet.GetComponent<Rigidbody2D>().AddForce(
            Quaternion.Euler(0.0f, 0.0f, -SpreadAngle / 2.0f) * gameObject.transform.up * BulletSpeed);
        // This is called once per pellet, so each volley adds four to the shots-fired count.
        GameManager.Instance.IncreaseShotsFired();

        bullet = bulletPool.GetObject();
        bullet.GetComponent<Bullet>().Weapon = this;
        bullet.transform.position = pos;
        bullet.transform.rotation = rot * Quaternion.Euler(0.0f, 0.0f, 90.0f);
        bullet.GetComponent<Rigidbody2D>().AddForce(
            Quaternion.Euler(0.0f, 0.0f, SpreadAngle / 2.0f) * gameObject.transform.up * BulletSpeed);
        GameManager.Instance.IncreaseShotsFired();

        bullet = bulletPool.GetObject();
        bullet.GetComponent<Bullet>().Weapon = this;
        bullet.transform.position = pos;
        bullet.transform.rotation = rot * Quaternion.Euler(0.0f, 0.0f, 90.0f);
        bullet.GetComponent<Rigidbody2D>().AddForce(
            Quaternion.Euler(0.0f, 0.0f, -SpreadAngle) * gameObject.transform.up * BulletSpeed);
        GameManager.Instance.IncreaseShotsFired();

        bullet = bulletPool.GetObject();
        bullet.GetComponent<Bullet>().Weapon = this;
        bullet.transform.position = pos;
        bullet.transform.rotation = rot * Quaternion.Euler(0.0f, 0.0f, 90.0f);
        bullet.GetComponent<Rigidbody2D>().AddForce(
            Quaternion.Euler(0.0f, 0.0f, SpreadAngle) * gameObject.transform.up * BulletSpeed);
        GameManager.Instance.IncreaseShotsFired();

        Fabric.EventManager.Instance.PostEvent("WeaponShotgun", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
    }
}
