/*
 * Shop button for one sheep color. Start reads from SaveManager whether the color is owned; White
 * is always owned and shows no price. It then has SCR schedule CeckRutine on every ColorSelector
 * found. checkSelect is the click entry point: an owned color becomes SV._Scolor and is saved, and
 * an unowned one is bought if the coins suffice or brings up a popup if not. CeckRutine sets the
 * label from Language.Buttons and disables and greens the one selected button. ColorButtons is a
 * snapshot taken in Start, so selectors created later are not refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSelector : MonoBehaviour {

	public string Value;
	public bool bol;
	public int Prezzo;
	public Text PriceText;
	public AudioClip buysound;
	public AudioClip Spraysound;
	private AudioSource TAS;
	private bool Buyed;
	private bool Selected;
	private Button ThisButton;
	private Text BtnText;
	private Animator Popup;
	private Text PopupText;

	// SaveManager
	private SaveManager SV;
	// other ColorButtons
	private ColorSelector[] ColorButtons;

	// Use this for initialization
	void Start () 
	{
		SV = FindObjectOfType<SaveManager>();
		// The array includes this instance as well.
		ColorButtons = FindObjectsOfType<ColorSelector> ();
		ThisButton = GetComponentInChildren<Button> ();
		BtnText = ThisButton.GetComponentInChildren<Text> ();
		PriceText.text = Prezzo.ToString ();
		TAS = gameObject.AddComponent<AudioSource> ();

		// The popup is looked up by name; if no object is called PopupF2P, GetComponent on the
		// null result throws.
		Popup = GameObject.Find ("PopupF2P").GetComponent<Animator> ();
		PopupText = GameObject.Find ("PopupF2P").transform.FindChild ("Splash/Text").GetComponent<Text> ();

		// White and unknown values leave bol at its inspector value; White is handled just below.
		switch (Value){
			case "Azure":bol = SV._AzureBuy;break;
			case "Black":bol = SV._BlackBuy;break;
			case "Pink":bol = SV._PinkBuy;break;
			case "Green":bol = SV._GreenBuy;break;
			case "Violet":bol = SV._VioletBuy;break;
			case "Orange":bol = SV._OrangeBuy;break;}
		if (Value != "White") {
			if(bol)
			{Buyed = true;}
			else{Buyed = false;}}
		else {
			Buyed = true;
			PriceText.text = null;
			PriceText.transform.FindChild("Image").gameObject.SetActive(false);}
		SCR();
	}

	/// <summary>
	/// The 0.1 s delay lets every selector run its own Start, which sets SV and BtnText, before any
	/// CeckRutine runs. Invoke finds the method by its string name, so renaming CeckRutine stops
	/// the refresh without a compile error.
	/// </summary>
	public void SCR(){for (int i = 0; i < ColorButtons.Length; i++){ColorButtons[i].Invoke ("CeckRutine", 0.1f);} }

	//check ColorButtons
	private void CeckRutine ()
	{
		// Index 1 is the label for an owned color and index 0 the label for an unowned one, each
		// with its own font size.
		if (Buyed) {BtnText.text = Language.Buttons[1];BtnText.fontSize = 30;
			if (PriceText.text != null){PriceText.text = null;PriceText.transform.FindChild("Image").gameObject.SetActive(false);}}
		else{BtnText.text = Language.Buttons[0];BtnText.fontSize = 36;}
		// Selection is derived from the saved SV._Scolor, so only one button in the set turns
		// green and non-interactable.
		if (SV._Scolor == Value){Selected = true;}else{Selected = false;}
		if (Selected){ThisButton.interactable = false;GetComponent<Image>().color = Color.green;}
		else {ThisButton.interactable = true;GetComponent<Image>().color = Color.white;}
	}

	//check color select
	public void checkSelect()
	{
		if (Buyed) {ColorSelect();}
		else{Buy();}
	}

	//select
	private void ColorSelect ()
	{
		SV._Scolor = Value;
		Selected = true;
		// The spray is skipped while another clip is still playing on TAS.
		if (!TAS.isPlaying){TAS.PlayOneShot(Spraysound);}
		// save now
		SV.Save ();
		// update CeckRutine for all ColorButtons
		for (int i = 0; i < ColorButtons.Length; i++) {
			ColorButtons[i].Invoke("CeckRutine", 0f);
		}
	}

	// buy
	private void Buy()
	{
		// check if money is enought
		if (SV._Coins >= Prezzo) {
			// get color from price and remove coins
			SV._Coins = SV._Coins - Prezzo;
			// Ownership is written to the SaveManager flag that matches Value; White has no flag
			// because it is never bought.
			bol = true;
			switch (Value){
			case "Azure":SV._AzureBuy = bol;break;
			case "Black":SV._BlackBuy = bol;break;
			case "Pink":SV._PinkBuy = bol;break;
			case "Green":SV._GreenBuy = bol;break;
			case "Violet":SV._VioletBuy = bol;break;
			case "Orange":SV._OrangeBuy = bol;break;}
			Buyed = true;
			TAS.PlayOneShot (buysound);
			// The newly bought color is selected immediately. ColorSelect saves and refreshes, and
			// Buy then saves and schedules one more refresh.
			ColorSelect ();
			// save now
			SV.Save ();
			// update CeckRutine for all ColorButtons
			for (int i = 0; i < ColorButtons.Length; i++) {ColorButtons [i].Invoke ("CeckRutine", 0.1f);}
		} else if (SV._Coins < Prezzo) {
			// Not enough coins leaves ownership and coins untouched and only shows the popup text
			// at Language.Popus[1].
			Popup.Play ("Exit");
			PopupText.text = (Language.Popus[1]);
		}
	}
}
