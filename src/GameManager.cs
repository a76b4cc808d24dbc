using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

/// <summary>
/// Runs a single play session: distance and score text, pause, mission checks and the one-time
/// game-over save.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public int highscore;//Il record del player
	public int totalcoins;//La somma tra monete raccolte e le monete raccolte nelle partite precedenti
	public int playcoin;//Monete raccolte durante la partita
	private Sheep sh;//Lo script della pecora
	public float CurrentDistance;//La distanza assoluta dei block rispetto l'inizio della partita
    public int TotalDistance;//La distanza della pecora
	public int MeterCounter;//Una variabile contenente la distanza + le distanze precedenti
	public Text Metritxt;//Il testo di gamemanager per far vedere la distanza percorsa
	public Text CoinText;//Il testo di gamemanager per far vedere le monete raccolte MA IN INTERFACCIA DI GIOCO
	public Text CoinGO;//Il testo di gamemanager per far vedere le monete raccolte MA IN INTERFACCIA GAMEOVER
    public Text CoinPlay;
    public float DistanceMoltiplier;
    private SaveManager SV;
	private float Timer;
	public bool _isPlaying;//Sapere se la scena di gioco è partita
	public bool _Pause;//Pausa?
	public Transform RS;//Le schermate di record/score nell'interfaccia di gioco
	public CanvasGroup PS;//Lo stato della pausa nella schermata di gameplay (NB.Non è la schermata di pausa)
    public Image PB;
    public Text scoretxt;//Stampa SCORE: dist. INGAME
    public Text recordtxt;//Stampa RECORD: dist. INGAME
    public UIManager UM;
    public Animator _T2S;
	private bool GameOver;//Serve per far partire la schermata di interfaccia gameover una volta per partita
	public bool Pausa;
    private PlayGames PG;

	void Start(){
        // The saved music index must be within GameMusics; the default is the first clip.
        GetComponent<AudioSource>().clip = GameMusics[PlayerPrefs.GetInt("GMMusic", 0)];
        SV = FindObjectOfType<SaveManager>();
        sh = FindObjectOfType<Sheep>();
        UM = FindObjectOfType<UIManager>();
        PG = FindObjectOfType<PlayGames>();
        // A starting crate is enabled only when the save has one; the X-ray crate is used when
        // _Occhiali is 3.
        if (SV._CrateStart)
        {
            if (SV._Occhiali == 3)
            {
                GameObject.Find("CassaX").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("CassaX/Cube").GetComponent<MeshRenderer>().enabled = true;
            }
            else
            {
                GameObject.Find("Cassa").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("Cassa/Cube").GetComponent<MeshRenderer>().enabled=true;
            }
        }
        totalcoins = SV._Coins;
		highscore = SV._HighScore;
        _T2S.gameObject.GetComponent<Text>().text = Language.T2S;
        PS.transform.FindChild("PauseTxt").GetComponent<Text>().text = Language.Pause;
		// Speed-ups begin 11 seconds into the run and then repeat every 10 seconds (see
		// VelocityUpdate).
		Invoke("VelocityUpdate",11);	
		_Pause = false;
		Pausa= false;
		canPlay = true;
		// A previous game over or pause may have left timeScale at zero, so it is reset here.
		Time.timeScale = 1;
	}

    public float NextBlock = 500;

	void Update(){
        if (Input.GetButtonDown("Cancel")&&(!sh.Dead||!_isPlaying))
        {
            if (_isPlaying)
            {
                if (!_Pause)
                {
                    MissionManager MM = FindObjectOfType<MissionManager>();
                    MM.Info();                   
                    _Pause = true;
                    // Setting timeScale to zero freezes Invoke timers and physics while paused.
                    Time.timeScale = 0;
                    Pausa = false;
                    canPlay = false;
                }
                else if (_Pause)
                {
                    _Pause = false; LeavePause();
                }
            }
            else if (!_isPlaying && Application.CanStreamedLevelBeLoaded("NewMM")) { Application.LoadLevel("NewMM"); }
        }
		CoinText.text = "= " + playcoin;
        CoinPlay.text = "= " + playcoin;
		CoinGO.text = "= "+(totalcoins+playcoin).ToString();
		Metritxt.text = TotalDistance+"m";
        scoretxt.text = Language.Ingame[0] + Metritxt.text;
        // Distance counts only once the sheep has passed x = -3; the +3 makes that point read as 0
        // m. For example, x = 47.6 gives 47 + 3 = 50 m when DistanceMoltiplier is 0.
        if (sh.transform.position.x > -3)
        {
            float addDist = 0;
            if (DistanceMoltiplier > 0)
            {
                addDist = DistanceMoltiplier;
            }
            TotalDistance = (int)sh.transform.position.x + (int)addDist + 3;
           
        }
        if (TotalDistance > highscore)
        {
            highscore = TotalDistance;
        }
        // While the run matches the record, only the record line is shown and the score line is
        // cleared.
        if (TotalDistance == highscore)
        {
            recordtxt.text = Language.Ingame[1] + highscore + "m";
            scoretxt.text = null;

        }
        else
        {
            recordtxt.text = Language.Ingame[2] + highscore + "m";
        }
        if (MissionManager.MissionIndex[0] == 3 || MissionManager.MissionIndex[1] == 3)
        {
            if (TotalDistance > 1000)
            {
                MissionManager MM = FindObjectOfType<MissionManager>();
                MM.Mission4();
            }
        }
        if (MissionManager.MissionIndex[0] == 6 || MissionManager.MissionIndex[1] == 6)
        {
            if (playcoin >=300)
            {

                MissionManager MM = FindObjectOfType<MissionManager>();
                MM.Mission7();
            }
        }
        if (_Pause)//Se il giocatore clicca sull'icona di pausa
        {
            // Pausa keeps this block to the first frame of each pause.
            if (!Pausa)
            {
				Timer=0;
                PB.enabled = false;
                UM.Gui.gameObject.SetActive(false);
                canPlay = false;
                Pausa = true;
                _T2S.Play("Empty");
            }
        }
        else if (_isPlaying)
        {
            UM.Gui.gameObject.SetActive(true);
            PB.enabled = true;
        }
        if (!_isPlaying)//Se la pecora è morta il player sarà nella schermata di GameOver
        {
            if (MissionManager.MissionIndex[0] == 19 || MissionManager.MissionIndex[1] == 19)
            {
                if (TotalDistance == highscore)
                {
                    MissionManager MM = FindObjectOfType<MissionManager>();
                    MM.Mission20();                                        
                }
            }
            // GameOver stops the coins being saved more than once, which would add playcoin to the
            // total again.
            if (!GameOver)
            {
				Timer=0;
				canPlay=false;
                PB.enabled = false;
                UM.Gui.gameObject.SetActive(false);
                RS.gameObject.SetActive(true);
                PS.alpha = 0;                
                PS.interactable = false;
                PS.blocksRaycasts = false;
                // The total is taken from the coin count read at Start plus this run's coins.
                SV._Coins = totalcoins + playcoin;
                CoinGO.text = SV._Coins.ToString();
                SV._HighScore = highscore;
                SV.Save();
                Time.timeScale = 0;
                GameOver = true;
            }
            
        }
        else//Se la pecora è viva
        {
            if (RS.gameObject.activeInHierarchy)
            {
                RS.gameObject.SetActive(false);
            }
        }
        if (_Pause&&_isPlaying)//Se si clicca sull'icona Pausa si mostra il pannello di pausa aka PS
        {
            if (PS.alpha == 0)
            {
                PS.alpha = 1;
                PS.interactable = true;
                PS.blocksRaycasts = true;
            }
        }
        else if (PS.alpha == 1)
        {
            PS.alpha=0;
            PS.interactable=false;
            PS.blocksRaycasts=false;
        }
	}
	/// <summary>
	/// Static, so other scripts can read it without a reference and it keeps its value across scene
	/// loads.
	/// </summary>
	public static bool canPlay = true;
    void OnApplicationFocus(bool focus)
    {
        // When the app loses focus the game pauses exactly as if Cancel had been pressed.
        if (!focus)
        {
            _Pause = true;
            Time.timeScale = 0;
            Pausa = false;
            canPlay = false;
        }
    }
	public AudioClip[] GameMusics;
	public void LeavePause(){
		// Resuming only starts the "t2s" animation and leaves timeScale at zero.
		if(_T2S.GetCurrentAnimatorStateInfo(0).IsName("Empty")&&canPlay==false&&Time.timeScale==0){_T2S.Play("t2s");Time.timeScale=0f;}
	}
    void ResetInterstitial()
    {
        PlayerPrefs.SetInt("AdsInt", 0);
    }

    void VelocityUpdate()
    {
        // Speed rises by 0.1 each step and stops rescheduling once it passes 13.5.
        if (sh.Velocity <= 13.5f)
        {
            sh.Velocity += 0.1f;
            Invoke("VelocityUpdate",10);
        }
    }

    public float interpolationPeriod= 0.1f;
}
