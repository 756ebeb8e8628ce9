/*
 * Marks the strip of the screen where a finger steers the ship; Player only holds a reference.
 */
using UnityEngine;

public class MovementZone : MonoBehaviour {
}
