/*
 * Fires a fan of three pooled bullets on each EmitBullet call, one along the weapon's up direction
 * and one turned each way by SpreadAngle about the z axis, then plays one sound.
 */
using UnityEngine;
using Fabric;

public class SpreadWeapon : BulletWeapon {
	public float SpreadAngle;

	private void Start()
	{
		// Start sets bulletPool to the pool found at this scene path.
		this.bulletPool = GameObject.Find("ObjectPools/SpreadBulletPool").GetComponent<ObjectPool>();
	}

	protected override void EmitBullet()
	{
		// Every bullet spawns at the parent's position and rotation, but its force direction comes
		// from this object's own up vector.
		Vector3 position = this.transform.parent.transform.position;
		Quaternion rotation = this.transform.parent.transform.rotation;
		// 1st bullet
		GameObject go = this.bulletPool.GetObject();
		go.GetComponent<Bullet>().Weapon = this;
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.GetComponent<Rigidbody2D>().AddForce(this.gameObject.transform.up * this.BulletSpeed);
		GameManager.Instance.IncreaseShotsFired();
		// 2nd bullet
		go = this.bulletPool.GetObject();
		go.GetComponent<Bullet>().Weapon = this;
		go.transform.position = position;
		go.transform.rotation = rotation;
		// With a SpreadAngle of 15, this bullet's push turns 15 degrees clockwise from straight
		// ahead, and the third bullet's turns 15 degrees counterclockwise.
		go.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler (0, 0, -this.SpreadAngle) * this.gameObject.transform.up * this.BulletSpeed);
		GameManager.Instance.IncreaseShotsFired();
		// 3rd bullet
		go = this.bulletPool.GetObject();
		go.GetComponent<Bullet>().Weapon = this;
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.GetComponent<Rigidbody2D>().AddForce(Quaternion.Euler (0, 0, this.SpreadAngle) * this.gameObject.transform.up * this.BulletSpeed);
		GameManager.Instance.IncreaseShotsFired();

		Fabric.EventManager.Instance.PostEvent("WeaponSpread", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	
}
