/*
 * Serializable data pairing a firing delay with the GameObject used as prefab.
 */
using UnityEngine;

[System.Serializable]
public class Weapon
{
    public float attackDelay;
    public GameObject prefab;
}
