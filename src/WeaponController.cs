/*
 * Fires the weapon's prefab from the hip transform toward a target, gated by a timer that Update
 * advances until it passes the weapon's attack delay; ShootWeapon resets it to zero.
 */
using UnityEngine;

public enum ProjectileType
{
    Raycast = 1,
    Projectile = 2
}

public class WeaponController : MonoBehaviour
{
    public Weapon weapon;

    public Transform hipTransform;

    public float timer;

    public AudioClip shootSound;

    AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Growth stops once past attackDelay, keeping the timer bounded.
        if (timer <= weapon.attackDelay)
        {
            timer += Time.deltaTime;
        }
    }

    public void ShootWeapon(Vector3 target)
    {
        // Shooting requires timer strictly greater than attackDelay.
        if (timer <= weapon.attackDelay) return;

        if (audioSource != null)
        {
            if (gameObject.tag == "Player") audioSource.PlayOneShot(shootSound, 0.65f);
            else audioSource.PlayOneShot(shootSound);

        }

        timer = 0f;

        GameObject projectile = Instantiate(weapon.prefab, hipTransform.position, hipTransform.rotation);

        ProjectileController pc = projectile.GetComponent<ProjectileController>();
        // The spawned projectile receives this controller and the target.
        pc.ShootProjectile(this, target);
    }
}
