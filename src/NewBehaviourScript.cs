/*
 * Scrolls the object right from its start position and jumps back every tileSizeZ units, giving an
 * endless background.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public float scrollSpeed;
	public float tileSizeZ;
	
	private Vector2 startPosition;
	
	void Start ()
	{
		startPosition = transform.position;
	}
	
	void Update ()
	{
		// Mathf.Repeat keeps the offset in [0, tileSizeZ). For example, speed 2 and tile 10 at 7
		// seconds gives an offset of 4.
		float newPosition = Mathf.Repeat (Time.time * scrollSpeed, tileSizeZ);
		transform.position = startPosition + Vector2.right * newPosition;
	}
}
