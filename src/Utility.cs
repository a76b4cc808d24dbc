/*
 * Runs one accessory shop button. It reads from SaveManager whether its item is owned and worn,
 * buys it for coins or toggles wearing it, and saves after each change. At Start it collects every
 * Utility in the scene, and after each buy or apply it has all of them re-run SCR so their labels
 * follow the shared save state. Items of one Type share a single slot that holds the worn TypeID,
 * so wearing one item replaces another.
 */
using UnityEngine;

using UnityEngine.UI;
using System;

public class Utility : MonoBehaviour 
{
	/// <summary>
	/// Type picks the slot that CheckApply and ApplyAcc use: "OC", "BO" or "CA". Any other string
	/// goes to the default branch, which uses _CrateStart.
	/// </summary>
	public String Type;										//Best to set the type to named it correctly
	/// <summary>
	/// TypeID is written into the slot when the item is worn, and ApplyAcc writes 0 to clear it.
	/// The item counts as worn only while the slot equals its TypeID.
	/// </summary>
	public int TypeID;										//this Set the ID where will be positioned in the Sheep(To choose between different Types Bocca,Occhiali,Cappelli)
	/// <summary>
	/// Value is matched by exact string in the switches of Start and Buy to choose the ownership
	/// flag.
	/// </summary>
	public string Value;									//Put the right Value Name is Important names you can't set the wrong one			
	public int Prezzo;										//Set the price and be sure to have the right currency
    /// <summary>
    /// buyed and applyed cache the saved state for this button; CeckSelect and CeckRutine read only
    /// these.
    /// </summary>
    private bool buyed;
    private bool applyed;
    public Text PriceText;
    private Text PopupText;
    private Animator Popup;
    public AudioClip buysound;
	public AudioClip applysound;
	AudioSource TAS;
	private SaveManager SV;
	public Button ThisButton;
	private Text BtnText;

    private Utility[] UtilityButtons;
    #region START
    // Use this for initialization
    void Start () {
        SV = FindObjectOfType<SaveManager>();
        Popup = GameObject.Find("PopupF2P").GetComponent<Animator>();
        PopupText = GameObject.Find("PopupF2P").transform.FindChild("Splash/Text").GetComponent<Text>();
        ThisButton = transform.FindChild("Button").GetComponent<Button>();
	    BtnText = ThisButton.GetComponentInChildren<Text>();
        UtilityButtons = FindObjectsOfType<Utility>();
		// Ownership is copied from the matching save flag; the "Xray" case reads _XRay, the same
		// flag StoreItem unlocks.
		switch (Value) 
		{
			case "Cap1":
			if (SV._Cap1) {buyed = true;
			} else 
                {buyed = false;}
			break;
			case "Cap2":
			if (SV._Cap2) 
            {
                buyed = true;
			} else 
                {buyed = false;}
			break;
			case "Occ1":
			if (SV._Occ1) 
            {
                buyed = true;
			} else 
                {buyed = false;}
			break;
			case "Occ2":
			if (SV._Occ2) 
            {
                buyed = true;
			} else 
                {buyed = false;}
			break;
            case "Occ3":
                if (SV._Occ3) 
                {
                    buyed = true;
                } else 
                    {buyed = false;
            }
                break;
			case "Xray":
			    if (SV._XRay) 
                {
                    buyed = true; 
                } else 
                    {buyed = false;}
			    break;
			case "Boc1":
			if (SV._Boc1) 
            {
                buyed = true;
			} else 
                {buyed = false;}
			break;
			case "Boc2":
			if (SV._Boc2) 
            {
                buyed = true;
			} else 
                {buyed = false;}
			break;
            case "Boc3":
                if (SV._Boc3) 
                {
                    buyed = true;
			    } else 
                    {buyed = false;}
                 break;
            case "Crate":
			    if (SV._CrateStartBuy) 
                {
                    buyed = true;
			    } else 
                    {buyed = false;}
			    break;
		}
		//Set price and remove the image if bought
		if (buyed == false) {
			PriceText.text = Prezzo.ToString ();
		}else 
		{
			PriceText.text = null;   
			PriceText.transform.FindChild("Image").gameObject.SetActive(false);
		}
		TAS = gameObject.AddComponent<AudioSource>();
        SCR();

	}
    #endregion
    #region SCR
    /// <summary>
    /// Reached directly and through Invoke by name, so the names SCR, CheckApply and CeckRutine
    /// must keep their exact spelling; the 0.1 s delay means labels change shortly after the call,
    /// not at once.
    /// </summary>
    public void SCR()
    {
        for (int i = 0; i < UtilityButtons.Length; i++)
        {
            UtilityButtons[i].Invoke("CheckApply", 0.1f);
            UtilityButtons[i].Invoke("CeckRutine", 0.1f);
        }
    }
    #endregion
    #region CHECKAP
    //Check if the object is selected or not
    public void CheckApply()
    {
		// Example: _Cappelli set to 2 makes the CA button with TypeID 2 applied, and every other
		// CA button not applied.
		switch (Type)
		{
		case "OC":
			if (SV._Occhiali == TypeID) {applyed = true;}else {applyed=false;}
			break;
        case "BO":
			if (SV._Bocca == TypeID) {applyed = true;}else {applyed=false;}
			break;
        case "CA":
			if (SV._Cappelli == TypeID) {applyed = true;} else {applyed=false;}
			break;
        default:
                // Any other Type, null included, lands here and follows _CrateStart.
                if (SV._CrateStart) { applyed = true; } else { applyed = false; }
                break;
		}	
	}
    #endregion
    #region CeckSelect
    //check for select or buy.
    public void CeckSelect()
    {
        //If it's not buy call buy
        if (buyed == true)
        {
            ApplyAcc();
        }
        else
            Buy();
    }
    #endregion
    #region CeckRutine 
    //Face check The Rutine
    private void CeckRutine()
    {
        // There are three looks: not owned shows Buttons[0] at size 40, owned but not worn shows
        // Buttons[1] at 32, and worn shows Buttons[2] at 25 on green.
        if (buyed)
        {
            if (applyed)
            {
                BtnText.text = Language.Buttons[2];
                BtnText.fontSize = 25;
                GetComponent<Image>().color = Color.green;
                // This clears the price for items bought during this scene, since Start hides it
                // only for items already owned then.
                if (PriceText.text != null)
                {
                    PriceText.text = null;
                    PriceText.transform.FindChild("Image").gameObject.SetActive(false);
                }
            }
            else
            {
                BtnText.text = Language.Buttons[1];
                BtnText.fontSize = 32;
                GetComponent<Image>().color = Color.white;
            }
        }
        else
        {
            BtnText.text = Language.Buttons[0];
            BtnText.fontSize = 40;
            GetComponent<Image>().color = Color.white;
        }
     }
    #endregion
    #region APPLYACC
    //Apply or remove the accessories
    private void ApplyAcc()
    {
        if (applyed == true)

        {
            switch (Type)
			{
				case "OC":
					// Removing writes 0 only while the slot still holds this TypeID, so it never
					// clears an item of the same Type worn through another button.
					if (SV._Occhiali == TypeID) {SV._Occhiali = 0;}
					break;
				case "BO":
					if (SV._Bocca == TypeID) {SV._Bocca = 0;}
					break;
				case "CA":
					if (SV._Cappelli == TypeID) {SV._Cappelli = 0;}
					break;
                default:
                    if (SV._CrateStart == true) { SV._CrateStart = false; }
                    break;
			}
			applyed = false;
						
		}else if(applyed == false)
            {
			// Applying overwrites the slot, which takes off any other item of the same Type.
			// Example: wearing Occ1 (TypeID 1) and then applying Occ2 (TypeID 2) sets _Occhiali to
			// 2. Occ1's next CheckApply sees 1 ≠ 2 and turns its button white.
			switch (Type)
			{
				case "OC":
					SV._Occhiali = TypeID;
					applyed = true;
					break;
				case "BO":
					SV._Bocca = TypeID;
					applyed = true;
					break;
				case "CA":
					SV._Cappelli = TypeID;
					applyed = true;
					break;
                default:
                    SV._CrateStart = true;
                    applyed = true;
                    break;
			}
			// The apply sound plays only when an item is put on, not when it is taken off.
			if (UIManager.SFX == true && Type != null){TAS.PlayOneShot(applysound,UIManager.Svolume);}
         }
		// The save runs on both remove and apply, and then every button refreshes through SCR.
		SV.Save();
        for (int i = 0; i < UtilityButtons.Length; i++)
        {
            UtilityButtons[i].Invoke("SCR", 0.1f);
        }

     }
    #endregion
    #region BUY
    //Buy an item and Apply this time
    public void Buy()
    {

        // Example: with 100 coins and a Prezzo of 60, 40 coins remain, and the item becomes owned
        // and worn in the same step.
        if (SV._Coins >=Prezzo)
        {
            SV._Coins -= Prezzo;
            buyed = true; applyed = true;
                switch (Value)
			    {
				    case "Cap1":
                        SV._Cap1 = true;                                                // sblocca l'oggetto
                        SV._Cappelli = TypeID;                                          // applica l'oggetto 
					    break;
				    case "Cap2":
					    SV._Cap2 = true;
                        SV._Cappelli = TypeID;
					    break;
				    case "Occ1":
					    SV._Occ1 = true;
                        SV._Occhiali = TypeID;
					    break;
				    case "Occ2":
					    SV._Occ2 = true;
                        SV._Occhiali = TypeID;
					    break;
                    case "Occ3":
                        SV._Occ3 = true;
                        SV._Occhiali = TypeID;
                        break;
				    case "Xray":
					    SV._XRay = true;
                        SV._Occhiali = TypeID;
					    break;
				    case "Boc1":
					    SV._Boc1 = true;
                        SV._Bocca = TypeID;
					    break;
				    case "Boc2":
					    SV._Boc2 = true;
                        SV._Bocca = TypeID;
					    break;
                    case "Boc3":
                     SV._Boc3 = true;
                     SV._Bocca = TypeID;
                     break;
                    case "Crate":
				        SV._CrateStartBuy = true;
				        SV._CrateStart = true;
					    break;
			    }
            if (UIManager.SFX == true)
            { TAS.PlayOneShot(buysound, UIManager.Svolume); }                        // controlla se il volume è attivato o meno e fà contemporaneamente sia acquisto o meno

            SV.Save();                                                          //Salva il progresso
            for (int i = 0; i < UtilityButtons.Length; i++)                        // controlla in base alla qantita i periferici in questo caso le funzioni
            {
                UtilityButtons[i].Invoke("SCR", 0);
            }
        }
        else if(SV._Coins < Prezzo)
        {
            // With too few coins nothing is changed; only the popup opens, showing the second
            // Language.Popus message.
            Popup.Play("Exit");
            PopupText.text = Language.Popus[1];
        }
    }
	#endregion
}
