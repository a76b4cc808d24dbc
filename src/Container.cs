/*
 * Collapsible list section: ContStart hides every Obj and shrinks MainWrap by WindowSize, then
 * Contain toggles the items and grows or shrinks MainWrap by that same amount, so the size stays
 * balanced across toggles.
 */
using UnityEngine;

public class Container : MonoBehaviour {

	public RectTransform MainWrap;
	public Transform[] Obj;
	public Vector2 WindowSize;
	private bool Open;
	public AudioClip Click;
	public bool Accessories = false;
	public int Separators = 0;

	// Use this for initialization
	void Start () {Invoke ("ContStart", 0.01f);}

	//start
	void ContStart () {
		
		if(Accessories){
			// With 5 items and 2 separators: 77.5 × (5 − 1.7) = 255.75; without Accessories, 5
			// items give 76.5 × 5 = 382.5.
			WindowSize = new Vector2 (0, (77.5f * (Obj.Length - (0.85f * Separators))));
		}else WindowSize = new Vector2 (0, 76.5f * Obj.Length);
		for (int i = 0; i < Obj.Length; i++)
			Obj[i].transform.gameObject.SetActive (false);
			// Because there are no braces, this runs once after the loop, not once per item.
			Open = false;
		MainWrap.sizeDelta = MainWrap.sizeDelta - WindowSize;
	}


	//open
	public void Contain(){
		// audio is the legacy shortcut to this object's AudioSource.
		if (UIManager.SFX){audio.PlayOneShot(Click, UIManager.Svolume);}
		if (!Open)
		{
			for (int i = 0; i < Obj.Length; i++){
				Obj[i].transform.gameObject.SetActive (true);}
			Open = true;
			MainWrap.sizeDelta = MainWrap.sizeDelta + WindowSize;
		}else if (Open)
		{
			for (int i = 0; i < Obj.Length; i++){
				Obj[i].transform.gameObject.SetActive (false);}
			Open = false;
			MainWrap.sizeDelta = MainWrap.sizeDelta - WindowSize;
		}
	}
}
