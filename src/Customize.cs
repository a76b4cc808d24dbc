/*
 * Applies the saved cosmetic indices from SaveManager to three sprite renderers; index 0 leaves
 * the sprite unchanged, and index n picks element n-1 of the matching array.
 */
using UnityEngine;

public class Customize : MonoBehaviour {
	SaveManager SV;
	public SpriteRenderer occ;
	public SpriteRenderer boc;
	public SpriteRenderer cap;
	public int Ioc;
	public int Ibo;
	public int Ica;
	public Sprite[] Soc;
	public Sprite[] Sbo;
	public Sprite[] Sca;
	void Start () {
		// Both FX children start hidden, so only the one chosen below can be visible.
		boc.transform.FindChild("FX Pipa").gameObject.SetActive(false);
		boc.transform.FindChild("FX Sigaro").gameObject.SetActive(false);
		SV = FindObjectOfType<SaveManager>();
		Ioc=SV._Occhiali;
		Ibo=SV._Bocca;
		Ica=SV._Cappelli;
		if(Ioc>0){
			occ.sprite = Soc[Ioc-1];
		}
		if(Ibo>0){
			boc.sprite = Sbo[Ibo-1];
			// Bocca index 2 (Sbo[1]) shows FX Pipa; any other nonzero index shows FX Sigaro.
			if (boc.sprite==Sbo[1])
			{
				boc.transform.FindChild("FX Pipa").gameObject.SetActive(true);
			}else{	boc.transform.FindChild("FX Sigaro").gameObject.SetActive(true);}
		}
		if(Ica>0){
			cap.sprite = Sca[Ica-1];
		}
	}
	

}
