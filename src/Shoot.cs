/*
 * Fires two weapons on separate countdowns, each decremented every frame. When a countdown reaches
 * zero it fires once: Bullet spawns at BulletP's pose, and MissilePrefab spawns at
 * MissileSpawnPoint's pose. The countdown then resets to its public interval.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public GameObject Bullet;

    public GameObject BulletP;
    public GameObject MissilePrefab;
    public GameObject MissileSpawnPoint;

    float ShootTime;
    float icbmShootTime;
    public float SwanpShootTime = 1;
    public float icbmSwanpShootTime = 1;

    void Start()
    {
        ShootTime = SwanpShootTime;
        icbmShootTime = icbmSwanpShootTime;
    }

    void Update()
    {
        ShootTime-=Time.deltaTime;

        icbmShootTime -= Time.deltaTime;

        // Resetting to the full interval discards any overshoot, so a 1 s interval with 0.3 s
        // frames fires at 1.2 s.
        if (ShootTime <= 0)
        {
            Shoots();
            ShootTime = SwanpShootTime;            
        }

        if (icbmShootTime <= 0)
        {
            icbmShoots();
            icbmShootTime = icbmSwanpShootTime;
        }
    }
    void Shoots()
    {
        Instantiate(Bullet, BulletP.transform.position, BulletP.transform.rotation);
    }

    void icbmShoots()
    {
        // Any exception from the missile spawn is swallowed, so the bullet timer keeps running.
        try
        {
            Instantiate(MissilePrefab, MissileSpawnPoint.transform.position, MissileSpawnPoint.transform.rotation);
        }
        catch
        {
        }
    }
}
