/*
 * Pickup base class: when the player enters the trigger, the subclass's OnTaken runs and then this
 * object is destroyed.
 */
using UnityEngine;

public abstract class TakableScript : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			OnTaken();
			Destroy(gameObject);
		}
	}
	
	public abstract void OnTaken();
}
