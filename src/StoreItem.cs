using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// One shop entry, picked by Value, that mirrors a SaveManager counter in Quantità; upgrades also
/// read their price and effect from arrays indexed by the current level.
/// </summary>
public class StoreItem : MonoBehaviour 
{
    public string Value;
    public int Prezzo;
    public int[] Prezzi;
    public int Quantità;
    public Text QuantityText;
    public Text PriceText;
    private Text PopupText;
    private Animator Popup;
    public int MaxQuantity = 99;
    public AudioClip buysound;
    AudioSource TAS;
    public bool Upgrade;
    public float[] LevelVL;
    public float currlvlvl;

    private SaveManager SV;
    private StoreItem[] ItemButtons;        // refresh all Button Quantity 
    #region START
    // Use this for initialization
    void Start()
    {
        //Trovo SaveManager
        SV = FindObjectOfType<SaveManager>();
        //Assegno alla GLI item store
        ItemButtons = FindObjectsOfType<StoreItem>();
        //in base al valore esegui le azioni
        switch (Value)
        {
            //se il Value è preso qui allora
            case "Hearts":
                // Consumables only copy the saved count; their Prezzo stays as set in the
                // inspector.
                Quantità = SV._Hearts;                                              //Prendo la quantità attuale
                break;
            //stessa cosa
            case "Weed":
                Quantità = SV._Weed;
                break;
            //stessa cosa
            case "Cocaine":
                Quantità = SV._Cocaine;
                break;
            //stessa cosa
            case "Weedup":
                // For upgrades the level indexes LevelVL and Prezzi, so both arrays need at least
                // MaxQuantity + 1 entries or this throws.
                Quantità = SV._Weedup;                                              //Imposto la quantita
                // The saved power-up strength is rewritten from the table on every store load, so
                // editing LevelVL changes existing saves.
                SV._Weedupsec = LevelVL[Quantità];                                  //Imposto il valore del powerup weed
                currlvlvl = LevelVL[Quantità];                                      //Controllo il valore attuale
                Prezzo = Prezzi[Quantità];                                          //Imposto il Prezzo
                break;
            //stessa cosa
            case "Cocaineup":
                Quantità = SV._Cocaineup;                                           //Imposto la quantita
                SV._Cocaineupsec = LevelVL[Quantità];                               //Imposto il valore del powerup cocaine
                currlvlvl = LevelVL[Quantità];                                      //Controllo il valore attuale
                Prezzo = Prezzi[Quantità];
                break;
            //stessa cosa
            case "VitaMax":
                Quantità = SV._VitaMax;
                Prezzo = Prezzi[Quantità];
                // Mission 13 is started when it sits in either of the first two active mission
                // slots; IsInvoking stops a second pending call.
                if (MissionManager.MissionIndex[0] == 12 || MissionManager.MissionIndex[1] == 12)
                {
                    MissionManager MM = FindObjectOfType<MissionManager>();
                    if (!MM.IsInvoking("Mission13")) { MM.Invoke("Mission13", 1); }
                }
                break;
            //stessa cosa, uno se sbloccato
            case "XRay":
                Quantità = SV._XRay ? 1 : 0;
                break;
        }
        //Imposta il testo
        PriceText.text = Prezzo.ToString();
        //Controlla la Quantità
        SCQ();
        //ottieni l'AudioSource
        TAS = gameObject.AddComponent<AudioSource>();
    }
    #endregion
    #region SCQ
    /// <summary>
    /// Asks every store item to refresh its label after 0.1 s, which gives the other items time to
    /// run their own Start first.
    /// </summary>
    public void SCQ()
    {
        for (int i = 0; i < ItemButtons.Length; i++)
        {
            ItemButtons[i].Invoke("CeckQuantity", 0.1f);
        }
    }
    #endregion
    #region CQ
    /// <summary>
    /// Non-upgrades show "X n"; upgrades show level n + 1, so level 0 reads as level 1.
    /// </summary>
    void CeckQuantity()
    {
        
        if (!Upgrade)
            QuantityText.text = "X " + Quantità;
        else
        {
            if (Value == "VitaMax")
            {
                QuantityText.text = Language.Level + (Quantità + 1);

                if (MissionManager.MissionIndex[0] == 12 || MissionManager.MissionIndex[1] == 12)
                {
                    MissionManager MM = GameObject.FindObjectOfType<MissionManager>();
                    if (!MM.IsInvoking("Mission13")) { MM.Invoke("Mission13", 1); }
                }
            }
            else
            {          
                QuantityText.text = Language.Level + (Quantità + 1);
            }
            // At the cap the price text is cleared and the coin icon hidden; a null text gives no
            // price to show again.
            if (Quantità == MaxQuantity)
            {
                QuantityText.text = Language.Level + "MAX";
                if (PriceText.text != null)
                {
                    PriceText.text = null;
                    PriceText.transform.FindChild("Image").gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion
    #region BUY
    public void Buy()
    {
        // Coins are taken before the switch, so an unknown Value spends money and grants nothing.
        if (Quantità < MaxQuantity && SV._Coins>= Prezzo)
         {
            SV._Coins -= Prezzo;                                                    //Rimuovi i soldi
			switch (Value)
			{
				case "Hearts":
                    SV._Hearts ++;                                                  // aggiungi l'oggetto
                    Quantità = SV._Hearts;                                          // imposta la quantita
					break;
				case "Weed":
                    SV._Weed ++;                                                    // aggiungi l'oggetto
                    Quantità = SV._Weed;                                            // imposta la quantita
					break;
				case "Cocaine":
                    SV._Cocaine ++;                                                 // aggiungi l'oggetto
                    Quantità = SV._Cocaine;                                         // imposta la quantita
					break;
				case "Weedup":
                    SV._Weedup ++;                                                  // aggiungi l'oggetto
                    Quantità = SV._Weedup;                                          // imposta la quantita
                    // Quantità has already been raised here, so at MaxQuantity this reads the last
                    // table entry, e.g. index 5 when the cap is 5.
                    SV._Weedupsec = LevelVL[Quantità];                              //Impsoto il valore
                    Prezzo = Prezzi[Quantità];                                      // imposta il prezzo
					break;
				case "Cocaineup":
                    SV._Cocaineup ++;                                               // aggiungi l'oggetto
                    Quantità = SV._Cocaineup;                                       // imposta la quantita                                               
                    SV._Cocaineupsec = LevelVL[Quantità];                           //Impsoto il valore 
                    Prezzo = Prezzi[Quantità];                                      // imposta il prezzo
					break;
				case "VitaMax":
                    SV._VitaMax ++;                                                 // aggiungi l'oggetto
                    Quantità = SV._VitaMax;                                         // imposta la quantita
                    Prezzo = Prezzi[Quantità];                                      // imposta il prezzo
					break;
			    case "XRay":
				    SV._XRay = true;                                                // sblocca l'oggetto
                    // XRay is a one-time unlock, so a count of 1 stands for owned.
                    Quantità = 1;                                                   // Quantita fissata a uno che solo se 1 allora è sbloccato
				    break;
			}
            PriceText.text = Prezzo.ToString();                                     //imposta il testo
            if (UIManager.SFX)
            {TAS.PlayOneShot(buysound, UIManager.Svolume);}                        // controlla se il volume è attivato o meno e fà contemporaneamente sia acquisto o meno
            
            // Saving happens before the refresh, so the labels show the values already written.
            SV.Save();                                                          //Salva il progresso
            for (int i = 0; i < ItemButtons.Length; i++)                        // controlla in base alla qantita i periferici in questo caso le funzioni
            {
                // A delay of 0 still defers the call to a later frame.
                ItemButtons[i].Invoke("CeckQuantity", 0);
            }
        }else if (Quantità == MaxQuantity)
        {
            Popup = GameObject.Find("Popup").GetComponent<Animator>();
            PopupText = GameObject.Find("Popup").transform.FindChild("Splash/Text").GetComponent<Text>();
            Popup.Play("Exit");
            PopupText.text = Language.Popus[0];
        }else if (SV._Coins < Prezzo)
        {
            Popup = GameObject.Find("PopupF2P").GetComponent<Animator>();
            PopupText = GameObject.Find("PopupF2P").transform.FindChild("Splash/Text").GetComponent<Text>();
            Popup.Play("Exit");
            PopupText.text = Language.Popus[1];
        }
    }
    #endregion
}
