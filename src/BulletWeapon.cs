/*
 * Fires repeatedly while shooting: StartShooting emits a shot immediately, then Update adds frame
 * time and emits again whenever FireRate seconds accumulate. Subclasses supply bulletPool and
 * EmitBullet.
 */
using UnityEngine;

public class BulletWeapon : Weapon
{
    public float FireRate;
    public float BulletSpeed;

    protected bool shooting;
    protected ObjectPool bulletPool;
    protected float accTime;

    public override void StartShooting()
    {
        base.StartShooting();
        shooting = true;
        accTime = 0.0f;
        EmitBullet();
    }

    public override void StopShooting()
    {
        base.StopShooting();
        shooting = false;
    }

    protected virtual void Update()
    {
        if (shooting)
        {
            accTime += Time.deltaTime;
            // FireRate is a period in seconds. Resetting to zero drops any overshoot: with 0.25
            // and 0.3 accumulated, 0.05 is lost.
            if (accTime >= FireRate)
            {
                accTime = 0.0f;
                EmitBullet();
            }
        }
    }

    protected virtual void EmitBullet() { }
}
