/*
 * Builds a demo of a player, an enemy and a boss, arms the player, runs one second of 60 fps
 * frames, shoots, deals 150 damage to each and runs two more seconds before printing the outcome.
 * Spawn and Arm build the objects, and Run advances Engine.Frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scene
{
    public static HitPointController Spawn(string tag)
    {
        GameObject character = new() { tag = tag };
        character.AddComponent<AudioSource>();
        character.AddComponent<Renderer>();
        // AudioSource and Renderer are added first, so they already exist when AddComponent sends
        // the controller its Awake message.
        HitPointController hp = character.AddComponent<HitPointController>();
        hp.fadeOutTime = 60;
        return hp;
    }

    public static WeaponController Arm(HitPointController character)
    {
        WeaponController gun = character.gameObject.AddComponent<WeaponController>();
        gun.hipTransform = character.transform;
        gun.weapon = new Weapon { attackDelay = 0.5f, prefab = new() };
        gun.weapon.prefab.AddComponent<ProjectileController>();
        return gun;
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(1f / 60);
    }

    public static void Main()
    {
        HitPointController player = Spawn("Player"), enemy = Spawn("Enemy"), boss = Spawn("Enemy");
        player.isPlayer = true;
        boss.boss = true;
        WeaponController gun = Arm(player);
        Run(60);
        gun.ShootWeapon(Vector3.UnitX);
        player.Damage(150);
        enemy.Damage(150);
        boss.Damage(150);
        Run(120);
        // scene[^1] is the last GameObject constructed, and !enemy.gameObject is true once that
        // object has been destroyed.
        System.Console.WriteLine($"player dead {player.isDEAD}, enemy gone {!enemy.gameObject}, shot at {GameObject.scene[^1].transform.position}, scene {SceneManager.loaded}");
    }
}
