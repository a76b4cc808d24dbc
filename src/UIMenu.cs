using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu controller: back-button quit prompt, popups, rating prompt, full progress reset and
/// the music choice.
/// </summary>
public class UIMenu : MonoBehaviour {


    public string versione = string.Empty;              //Show the version of the apk
    public Animator Menu;                               //It's the Main animator
    public Animator Exit;                               //Second animator
    public Animator Popup;                              //Animator of Popup
    public Animator PopupF2P;                           //Animator of Popup F2P
    public Animator PopupVoto;                          //Animator of Voto
    public Text Versiontxt;
    public Text CoinsText;

    private bool Quit;                                  //bool name Quit
    private SaveManager SV;
    private MissionManager MM;
    private bool StartStore;

    public Text MusicSelected;
    //Start script
    public void Start() {
        Application.CanStreamedLevelBeLoaded("Game2");
        MM = FindObjectOfType<MissionManager>();
        SV = FindObjectOfType<SaveManager>();
        Versiontxt.text = versione;
        Time.timeScale = 1;                                                 //Reset Time if it come from game
        // A counter value of 5 shows the rating prompt and sets it back to 0; 6 means never ask
        // again.
        if (PlayerPrefs.GetInt("Voto", 0) == 5)
        {
            PopupVoto.Play("Exit");
            PlayerPrefs.SetInt("Voto", 0);
        }
        int index = PlayerPrefs.GetInt("GMMusic", 0);
        // Music index 0 shows as "01" and 1 as "02".
        MusicSelected.text = (index + 1).ToString("00");
    }
    //just for the store
    void OnLevelWasLoaded(int level)
    {
        // Only scene index 1 checks the store flag; the flag is cleared so a later visit opens the
        // normal menu.
        if (level == 1)
        {
            if (SaveManager.StartStore)
            {
                Menu.Play("StartStore");
                SaveManager.StartStore = false;
            }
        }
    }

    //uso normale
    void Update()
    {

        // Quit blocks replaying the exit animation on repeated Escape presses until Cancel clears
        // it.
        if (Input.GetKeyDown(KeyCode.Escape) && Quit == false)              //if it's at the top of the path with quit on False 
        {
            Quit = true;                                                    //set the var to True
            Exit.Play("Exit");                                              //play the animator animation
        }
        CoinsText.text = "" + SV._Coins;
    }
    //Cancel Selection
    public void Cancel()
    {
        Exit.Play("NoExit");
        Quit = false;
    }

    public void PopupClose()
    {
        Popup.Play("NoExit");
    }
    public void PopupF2PClose()
    {
        PopupF2P.Play("NoExit");
    }
    //transitions animations
    public void Transitions(string Manimation)
    {

        Menu.Play(Manimation);

    }
    //load some level from mainmenu if it's capable for it -new
    public void ButtonLoadLevel(string levelname)
    {
        // Loads only when the scene is available, otherwise the press does nothing.
        if (Application.CanStreamedLevelBeLoaded(levelname)) { Application.LoadLevel(levelname); }
    }
    public void ExitApplication()
    {
        SV.Save();
        Application.Quit();
    }
    public void ApriUrl(string link)
    {
        Application.OpenURL(link);
    }

    public void VotoCondition(int select)
    {
        switch (select)
        {
            //Se premi si allora lo apre e disabilita più il popUp permanentemente
            case 0:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorderia.cfsheep");
                // 6 never equals the trigger value 5, so the prompt stops showing.
                PlayerPrefs.SetInt("Voto", 6);
                PlayerPrefs.Save();
                PopupVoto.Play("NoExit");
                break;
            //Se premi no allora lo conta e poi ti fa ritornare qui ed esce il popUp
            case 1: 
                // Resets to 0 so the prompt can come back once the counter reaches 5 again.
                PlayerPrefs.SetInt("Voto", 0);
                PlayerPrefs.Save();
                PopupVoto.Play("NoExit");
                break;
            //Disattiva il PopUP permanentemente mai più verra visto 
            case 2:
                PlayerPrefs.SetInt("Voto", 6);
                PlayerPrefs.Save();
                PopupVoto.Play("NoExit");
                break;
        }
    }
    //Reset all
    public void ResetAll()
    {
        // Language follows the device: Italian stays Italian, anything else becomes English.
        if (Application.systemLanguage.ToString() != "Italian") { SV._Lang = "English"; } else { SV._Lang = "Italian"; }
        SV._AzureBuy = false;
        SV._BlackBuy = false;
        SV._Cocaine = 0;
        SV._Cocaineup = 0;
        SV._Cocaineupsec = 4;
        // A reset starts with 10000 coins, not zero.
        SV._Coins = 10000;
        SV._GreenBuy = false;
        SV._Hearts = 0;
        SV._HighScore = 0;
        SV._OrangeBuy = false;
        SV._PinkBuy = false;
        SV._VioletBuy = false;
        SV._Scolor = "White";
        SV._VitaMax = 0;
        SV._Weed = 0;
        SV._Weedup = 0;
        SV._Weedupsec = 2.4f;
        SV._Cap1 = false;
        SV._Cap2 = false;
        SV._Occ1 = false;
        SV._Occ2 = false;
        SV._Occ3 = false;
        SV._XRay = false;
        SV._Boc1 = false;
        SV._Boc2 = false;
        SV._Boc3 = false;
        SV._CrateStartBuy = false;
        SV._CrateStart = false;
        SV._Occhiali = 0;
        SV._Bocca = 0;
        SV._Cappelli = 0;
        SV._Missioni.Clear();
        SV._M0 = 0;
        SV._M4 = 0;
        SV._M8 = 0;
        SV._M9 = 0;
        SV._M10 = 0;
        SV._M13 = 0;
        SV._M16 = 0;
        // Saved before the mission lists are rebuilt, so mission state is reloaded by CeckSave
        // afterwards.
        SV.Save();

        MissionManager.MissionIndex.Clear();
        // Every mission index is put back in order, one per title.
        for (int i = 0; i < Language.MissionTitles.Length; i++)
        {
            MissionManager.MissionIndex.Add(i);
        }
        for (int i = 0; i < MM.MissionList.Count; i++)
        {
            MM.MissionList[i] = false;
        }
        MM.Invoke("CeckSave", 0.1f);

    }
    public void ShowAdsStore()
    {
    }
    public void DestroyBN()
    {
    }
    public void MusicChanger()
    {
        int index = PlayerPrefs.GetInt("GMMusic", 0);
        // Toggles between the two tracks; any other stored value is left unchanged.
        if (index == 0)
        {
            PlayerPrefs.SetInt("GMMusic", 1);
            MusicSelected.text = "02";
        }
        else if (index == 1)
        {
            PlayerPrefs.SetInt("GMMusic", 0);
            MusicSelected.text = "01";
        }
    }
    public void GoStoreMyLogo()
    {
        Application.OpenURL("https://play.google.com/store/search?q=pub%3ADordeRia&c=apps");
    }
}
