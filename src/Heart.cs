/*
 * Acts as a life pickup. When an object tagged Player enters the trigger, the sheep gains one
 * VIta. The sprite and collider are disabled at once so the pickup cannot fire twice. The sound
 * plays when SFX is on, and the root object is destroyed after 0.5 seconds.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Soomla;
using Soomla.Store;
using Soomla.Store.CS;
public class Heart : MonoBehaviour {
    Sheep SH;
    private SpriteRenderer tsp;
    private Collider2D tcoll;
    public AudioClip HeartSound;
	void Start () {
	    SH=FindObjectOfType<Sheep>();
        tsp = GetComponent<SpriteRenderer>();
        tcoll = GetComponent<BoxCollider2D>();
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {            
            SH.VIta++;
            tsp.enabled = false;
            tcoll.enabled = false;
            if (HeartSound!=null&&UIManager.SFX)
            {
                audio.PlayOneShot(HeartSound,UIManager.Svolume);
            }
            Destroy(transform.root.gameObject,0.5f);
            
        }
    }
}
