/*
 * Fires one pooled laser per shot from the parent's position, with force along this object's up
 * axis, then records the shot and plays the laser sound.
 */
using UnityEngine;
using Fabric;

public class LaserWeapon : BulletWeapon
{
    
    void Start()
    {
        bulletPool = GameObject.Find("ObjectPools/LaserBulletPool").GetComponent<ObjectPool>();
    }

    protected override void EmitBullet()
    {
        Vector3 pos = transform.parent.transform.position;
        Quaternion rot = transform.parent.transform.rotation;

        var bullet = bulletPool.GetObject();
        bullet.GetComponent<Laser>().Weapon = this;
        bullet.transform.position = pos;
        // This turns the laser an extra 90 degrees about z on top of the parent's rotation. The
        // force direction below is not affected by this.
        bullet.transform.rotation = rot * Quaternion.Euler(0.0f, 0.0f, 90.0f);
        bullet.GetComponent<Rigidbody2D>().AddForce(gameObject.transform.up * BulletSpeed);

        GameManager.Instance.IncreaseShotsFired();

        Fabric.EventManager.Instance.PostEvent("WeaponLaser", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
    }
}
