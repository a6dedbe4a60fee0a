/*
 * Two xUnit tests drive Engine frame by frame through Scene's helpers. One checks damage, healing,
 * sounds and delayed death for a player, an enemy and a boss, and the other checks the weapon's
 * delay and the projectile's flight.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    [Fact]
    public void DamageHealsAndKillsOnceBelowZero()
    {
        HitPointController player = Scene.Spawn("Player"), enemy = Scene.Spawn("Enemy"), boss = Scene.Spawn("Enemy");
        GameObject body = player.gameObject;
        player.isPlayer = true;
        player.anim = body.AddComponent<Animator>();
        CapsuleCollider2D collider = body.AddComponent<CapsuleCollider2D>();
        Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
        CharController cc = body.AddComponent<CharController>();
        enemy.enemyAI = enemy.gameObject.AddComponent<EnemyAI>();
        boss.boss = true;
        player.damageResistance = 2;
        player.rect = new();
        player.Damage(-20);
        player.Damage(220);
        Assert.Equal(new Vector2(0, 20), player.rect.sizeDelta);
        Assert.Equal(new[] { 0.6f, 0.6f }, body.GetComponent<AudioSource>().played);
        Assert.False(player.isDEAD);
        // The player is listed twice, so it takes 101 damage twice, and the later assertion still
        // expects a single Death trigger.
        foreach (HitPointController character in new[] { player, player, enemy, boss }) character.Damage(101);
        Scene.Run(30);
        Assert.True(enemy.gameObject && !enemy.enemyAI.enabled && enemy.GetComponent<Renderer>().material.color.a < 1 && SceneManager.loaded == null);
        Scene.Run(40);
        Assert.Equal(new[] { "Death" }, player.anim.triggers);
        Assert.True(body && !collider.enabled && !cc.enabled && rigidbody.bodyType == RigidbodyType2D.Static);
        Assert.True(!enemy.gameObject && boss.gameObject && SceneManager.loaded == "FinalCutscene");
    }

    [Fact]
    public void WeaponWaitsForDelayThenShootsToTarget()
    {
        WeaponController gun = Scene.Arm(Scene.Spawn("Player"));
        Scene.Run(1);
        gun.ShootWeapon(Vector3.One);
        // 30 frames at 1/60 s add 0.5 s, which matches the 0.5 attackDelay that Arm sets.
        Scene.Run(30);
        gun.ShootWeapon(Vector3.One);
        Assert.Equal(new[] { 0.65f }, gun.GetComponent<AudioSource>().played);
        Assert.Equal(0, gun.timer);
        Scene.Run(20);
        // At speed 10, each frame moves the projectile about 0.167 units, so 20 frames cover about
        // 3.3. MoveTowards returns the target itself once within one step, so exact equality
        // holds.
        Assert.Equal(Vector3.One, GameObject.scene[^1].transform.position);
    }
}
