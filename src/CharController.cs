/*
 * Empty behaviour with no members beyond the inherited enabled flag.
 */
using UnityEngine;

public class CharController : MonoBehaviour
{
}
