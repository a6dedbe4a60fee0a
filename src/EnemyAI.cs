/*
 * Die turns the behaviour off, so Engine.Frame stops sending it Start and Update.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public void Die()
    {
        enabled = false;
    }
}
