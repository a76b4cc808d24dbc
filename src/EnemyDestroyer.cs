/*
 * Destroys its own object while overlapping any collider tagged NoEnemy.
 */
using UnityEngine;

public class EnemyDestroyer : MonoBehaviour {

	void OnTriggerStay2D (Collider2D other) {
		if(other.CompareTag("NoEnemy")){
			Destroy(gameObject);
		}
	}
}
