using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Owns the sound and music settings, the pause state and the leaderboard button for the scene.
/// </summary>
public class UIManager : MonoBehaviour {

    ///uno script che gestisce tutto quanto l'UI la parte audio ed altro
    public Toggle SoundToggle;
    public Toggle MusicToggle;
    public int sd;                                  // valore da salvare
    public int md;                                  // valore da salvare
    public bool Son;
    public static bool SFX;
    public bool Mon;
    private GameManager GM;                         // prendo il GM
    private AudioSource MusicAS;                    // prendo l'audio della PoS nella scena
    public float Mvolume;                           //Volume della musica
    public Slider MVolSli;

    public static float Svolume;                    // Volume sfx
    public Slider SVolSli;

    public Transform Gui;
    private MissionManager MM;                      // Prendo il mission manager
    /// <summary>
    /// Shared time scale that resume goes back to; Start resets it to 1 on each scene load.
    /// </summary>
    public static float ScaleTime = 1;
    private Sheep sh;
    private SaveManager SV;                         //Prendo il SaveManager
    private PlayGames PG;                           //Prendo il PlayGames
	// Use this for initialization
	void Start () {
        MusicAS = GameObject.FindGameObjectWithTag("MusicOnly").GetComponent<AudioSource>();
        ScaleTime = 1;
        GM = FindObjectOfType<GameManager>();                                      // imposto un GM
        MM = FindObjectOfType<MissionManager>();                                   // imposto un MM
        SV = FindObjectOfType<SaveManager>();                                      // imposto il SV
        ///Integer per la musica e per i suoni, sarebbe in TrueOrFalse quindi
        Mvolume = PlayerPrefs.GetFloat("MVolume", 1);                                              // Prendi il volume della musica
        // Both volumes default to 1 (full) on first run.
        Svolume = PlayerPrefs.GetFloat("SVolume", 1);                                              // Prendi il volume dei suoni

        // Stored as 0 or 1 ints; any other value leaves the flag at its field default.
        sd = PlayerPrefs.GetInt("Sound", 1);                                       // Ottiene la scelta per il suono
        md = PlayerPrefs.GetInt("Music", 1);                                       // Ottiene la scelta per la musica

        if (sd == 0) 
        {
            Son = false;                                                            // per disabilitare
        }
        else if (sd == 1) 
        {
            Son = true;                                                             //per abilitare
        }
        if (md == 0)
        {
            Mon = false;                                                            // per disabilitare
        }
        else if (md == 1) 
        {
            Mon = true;                                                             //per abilitare
            // Music only starts here when it is enabled; Update keeps it in line later.
            MusicAS.Play();
        }
        
        MVolSli.value = Mvolume;                                                    // imposta il valore per la musica
        SVolSli.value = Svolume;                                                    // imposta il valore per i Suoni
        SoundToggle.isOn = Son;                                                     // imposta il valore su TRUe o FALSE
        MusicToggle.isOn = Mon;                                                      // imposta il valore su TRUe o FALSE

        MusicAS.volume = Mvolume;                                                 // Imposta il volume della musica
        SFX = Son;                                                                 // Imposta de SFX a true o false come il Son
        if (Application.loadedLevelName == "Game")
        {
            sh = FindObjectOfType<Sheep>();
        }
        PG = FindObjectOfType<PlayGames>();
    }

    #region UPDATE
    // Update is called once per frame
    void Update () {
        // Copies the flag into the static SFX every frame, so other scripts see toggle changes at
        // once.
        SFX = Son;                                                              // Aggiorna il valore in tempo reale

        // Pitch follows the time scale, so the music slows with the game and stops sounding when
        // paused at 0.
        MusicAS.pitch = Time.timeScale;
        Mvolume = MVolSli.value;                                                // Aggiorna in tempo reale il volume
        Svolume = SVolSli.value;



        // Preferences are written every frame, so slider changes survive without an explicit save.
        PlayerPrefs.SetFloat("MVolume", Mvolume);                                // Salva la prefesenza
        PlayerPrefs.SetFloat("SVolume", Svolume);


        if (Son == false) { sd = 0; } else if (Son == true) { sd = 1; }                 // fа il salvataggio di cio che abbiamo scelto in numero
        if (Mon == false) { md = 0; } else if (Mon == true) { md = 1; }  

        PlayerPrefs.SetInt("Sound", sd);                                           // crea la preferenza del suono
        PlayerPrefs.SetInt("Music", md);

        // A volume of 0 mutes the music even when it is enabled, but it keeps playing.
        if (Mon && Mvolume != 0)    
        {
            MusicAS.volume = Mvolume;
        }else
            MusicAS.volume = 0;
        

        if (Mon == true && !MusicAS.isPlaying) 
        {
            MusicAS.Play();                                                                 //se mon TRUE e non sta eseguento si ATTIVA
        }                   
        else if (Mon == false && MusicAS.isPlaying) { MusicAS.Stop(); }                 //se mon FALSE e sta eseguendo si ferma
	}
    #endregion
    #region LEVELLOADER
    // quando si carica un livello SPECIFICO
    public void LoadLevel (string LevelName) {
        // Time is reset after the load call because a level paused at 0 would otherwise carry that
        // scale over.
        Application.LoadLevel(LevelName);
        Time.timeScale=1;                                   //Normalizza il tempo
    }
    #endregion
    #region RESUME
    //Responsabile del resume durante la pausa RESUME Slegato dall exit perchè altrimenti il comando non venga visto perchè disattivo.

    public void LeavePause()
    {
        // Only hides the pause panel and shows the HUD; the time scale is restored separately by
        // TimeRegolarize.
        GM.Pausa = false;
        GM._Pause = false;
        GM.PS.alpha = 0;
        GM.PS.interactable = false;
        GM.PS.blocksRaycasts = false;
        Gui.gameObject.SetActive(true);
    }
    #endregion

    #region SOUND
    //tutti metodi serviranno per il suono tu requiring the set true or false per modificare il valore del volume
    public void SoundEnable(bool Sound)
    {
        if (Sound == true) { Son = true; } else if (Sound == false) { Son = false; }
    }
    #endregion

    #region RIDICOLO
    //MEthod that initiate pause state
    public void GoPause()
    {
        // Pausing is ignored once the sheep is dead.
        if(!sh.Dead)
        {
            MM.Info();
            GM.Pausa = false;
            GM._Pause = true;
            Time.timeScale = 0;
        }
    }
    #endregion
    #region STORE
    public void GoStore()
    {
        // A static flag survives the scene change, so the menu opens straight on the store.
        SaveManager.StartStore = true;                                                      //It's the only solution that I've found soo far we can hack this but.. chi se ne frega
        Application.LoadLevel("NewMM");
    }
    #endregion
    #region MUSIC
    public void MusicEnable(bool Sound)
    {
        if (Sound == true) { Mon = true; } else if (Sound == false) { Mon = false; }
    }
    #endregion

    #region PLAYGAMES
    //ON CLICK ON PLAYGAMES BUTTON
    public void ShowLeaderBoardUI()
    {
        // Reports the high score first, then opens the leaderboard; the report result is ignored.
        Social.localUser.Authenticate((bool success) =>
        {
           
            if (success)
            {

                GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(SV._HighScore, "YOUR_LEADERBOARD_ID", (bool succ) =>
                {
                });
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID"); 
            }else
            {
                // On failure a second sign-in is tried once; success here reports and opens the same.
                Social.localUser.Authenticate((bool succe) =>
                {
                    if(succe)
                    {
                        GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(SV._HighScore, "YOUR_LEADERBOARD_ID", (bool succ) =>
                        {
                        });
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
                    }
                     else
                    {
                        print("non sei loggato");
                    }
                });
            }
        });

    }
    #endregion
}
