/*
 * Pays out a pickup once when a Player-tagged collider enters. Sprite and collider are hidden
 * first, then GameManager.playcoin gains 1, or 50 when sacco is set, with the matching clip if
 * UIManager.SFX is on.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	GameManager GM;
	SpriteRenderer tsp;
	Collider2D tcoll;
	public AudioClip CoinSound;
	public AudioClip saccoSound;
	public bool sacco;
	// Use this for initialization
	void Start () {
		GM = FindObjectOfType<GameManager>();
		tsp = GetComponent<SpriteRenderer>();
		tcoll = GetComponent<BoxCollider2D>();
	}
	
	void OnTriggerEnter2D (Collider2D coll) {
		if(coll.gameObject.tag == "Player"){
			tsp.enabled = false;
			tcoll.enabled = false;
			if(!sacco){
			GM.playcoin ++;
				if(UIManager.SFX){
				audio.PlayOneShot(CoinSound, UIManager.Svolume);
				}
			}
			if(sacco){
				GM.playcoin += 50;
				if(UIManager.SFX){
				audio.PlayOneShot(saccoSound, UIManager.Svolume);
				}
			}
		}
	}
}
