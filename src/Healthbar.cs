/*
 * Mirrors the sheep's VIta onto the Barrafore image each frame. A life value of 1 to 3 picks the
 * matching HB sprite at full opacity with its animator off. At zero or below, it plays the "Red"
 * animation with the RB sprite for the sheep's VitaMax. Both bars are hidden when the save's
 * _VitaMax is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Healthbar : MonoBehaviour {
    public int vita;
    private Sheep pecora;
    public Sprite[] BB;
    public Sprite[] HB;
    public Sprite[] RB;
    public Image thisSR;
    public Image backSR;
    private Animator _anim;
    private SaveManager sv;
	void Start () {
        sv = FindObjectOfType<SaveManager>();
        pecora = FindObjectOfType<Sheep>();
        thisSR = transform.FindChild("Barrafore").GetComponent<Image>();
        backSR = transform.FindChild("BarraBack").GetComponent<Image>();
        _anim = transform.FindChild("Barrafore").GetComponent<Animator>();
        if (sv._VitaMax == 0)
        {
            thisSR.enabled = false;
            backSR.enabled = false;
        }
        vita = pecora.VIta;
	}
	
	// Update is called once per frame
	void Update () {
        if (sv._VitaMax > 0)
        {
            // The back sprite is indexed by the sheep's current VitaMax, so BB needs an entry for
            // every value it can take.
            backSR.sprite = BB[pecora.VitaMax];
        }
        vita = FindObjectOfType<Sheep>().VIta;
        // Full alpha is restored and the animator stopped, so colour left over from the "Red"
        // animation does not persist. A value above 3 leaves the sprite unchanged.
        if (vita ==3) { thisSR.sprite = HB[3]; thisSR.color = new Color(thisSR.color.r, thisSR.color.g, thisSR.color.b, 1); _anim.enabled = false; }
        if (vita ==2) { thisSR.sprite = HB[2]; thisSR.color = new Color(thisSR.color.r, thisSR.color.g, thisSR.color.b, 1); _anim.enabled = false; }
        if (vita ==1) { thisSR.sprite = HB[1]; thisSR.color = new Color(thisSR.color.r, thisSR.color.g, thisSR.color.b, 1); _anim.enabled = false; }
        if (vita <= 0&&sv._VitaMax>0)
        { 
            _anim.enabled = true;
            _anim.Play("Red");
            thisSR.sprite = RB[pecora.VitaMax];
            
        }
	}
}
