/*
 * Fires one pooled bullet per shot from the parent's position and rotation, pushed along this
 * object's up axis, then records the shot and plays the default weapon sound.
 */
using UnityEngine;
using Fabric;

public class DefaultWeapon : BulletWeapon
{
    void Start()
    {
        // EmitBullet uses this pool, so shooting must not start before Start runs.
        bulletPool = GameObject.Find("ObjectPools/DefaultBulletPool").GetComponent<ObjectPool>();
    }

    protected override void EmitBullet()
    {
        var bullet = bulletPool.GetObject();
        bullet.GetComponent<Bullet>().Weapon = this;
        bullet.transform.position = transform.parent.transform.position;
        bullet.transform.rotation = transform.parent.transform.rotation;
        bullet.GetComponent<Rigidbody2D>().AddForce(gameObject.transform.up * BulletSpeed);

        GameManager.Instance.IncreaseShotsFired();

        Fabric.EventManager.Instance.PostEvent("WeaponDefault", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
    }
}
