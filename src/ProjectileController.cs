/*
 * Each Update moves the object toward the target set by ShootProjectile by up to speed ×
 * deltaTime. It lands exactly on the target once it is that close.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour
{
    public float speed = 10f;
    Vector3 target;

    public void ShootProjectile(WeaponController shooter, Vector3 target)
    {
        this.target = target;
    }

    private void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }
}
