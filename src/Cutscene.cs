/*
 * Empty behaviour that declares nothing of its own.
 */
using UnityEngine;

public class Cutscene : MonoBehaviour
{
}
