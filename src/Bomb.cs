/*
 * Explodes once when a Player-tagged object or one named Tractor(Clone) enters its trigger. A
 * plain bomb plays its parent's Explosion animation, while TNT disables its parent's box collider
 * and makes the parent kinematic. Both kinds then hide, spawn the explosion prefab as a child and
 * destroy themselves after one second.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	
	Animator _ballon;
	public Transform _explosion;
	public bool TNT;
	
	public AudioClip Explo;
	// Use this for initialization
	void Start () {
		if(!TNT){
		_ballon = transform.parent.GetComponent<Animator>();
			tag = "bomb";
		}else{
			tag = "tnt";
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Player") || other.name == "Tractor(Clone)"){
		if(!TNT){
		_ballon.Play("Explosion");
		}else{

			transform.parent.GetComponent<BoxCollider2D>().enabled = false;
			transform.parent.rigidbody2D.isKinematic = true;
		}
		if(UIManager.SFX){
				audio.PlayOneShot(Explo, UIManager.Svolume);	
			}
		GetComponent<SpriteRenderer>().enabled = false;
		// The trigger goes off with the sprite, so a second touch sets off nothing.
		GetComponent<Collider2D>().enabled = false;
		_explosion = Instantiate(_explosion,transform.position,transform.rotation) as Transform;
		_explosion.transform.parent = transform;
		Destroy(gameObject,1);
		}
	}
}
