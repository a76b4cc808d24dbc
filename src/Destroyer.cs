/*
 * Destroys the root of any collider exiting to its left, 0.5s later.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	void OnTriggerExit2D (Collider2D other) {
		if(other.gameObject.transform.position.x < transform.position.x){
			Destroy (other.gameObject.transform.root.gameObject,0.5F);
		}
	}
}
