/*
 * A pickup that rolls a random type at Start and acts when the Player touches it. If
 * PowerUpsManager has no active power, it shows the type's icon and freezes the game for about two
 * real seconds through Restime, then applies the effect; Weed and Cocaine also become the active
 * power with a duration bar. If a power is already active, the effect happens at once instead. It
 * shares static state with other scripts: UIManager.ScaleTime, Time.timeScale,
 * PowerUpsManager.ShowPower and the MissionManager.MissionIndex slots.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Power : MonoBehaviour {
	public AudioClip[] PowerSound;
	public string powerName;
	public Sprite[] Icons;
	private PowerUpsManager PUM;
	public Sprite tsp;
	private MeshRenderer tmr;
	private Collider2D tcoll;
	private SaveManager SV;
	public GameObject Graph;
	public bool Xray;
	public Transform Explosion;
	bool  picked;
	GameManager GM;
	ItemManager IM;
	string[] Pws = new string[5];
	Sheep sh;
	public float PWTime=1;
	
	void Start()
	{
		Pws[0]="Weed";
		Pws[1]="Cocaine";
		Pws[2]="Sacca";
		Pws[3]="Coin";
		SV = FindObjectOfType<SaveManager>();
		GM = FindObjectOfType<GameManager>();
		IM = FindObjectOfType<ItemManager>();
		sh = FindObjectOfType<Sheep>();
		// The fifth slot is Bomb only when VitaMax is nonzero; otherwise Coin fills it, giving
		// Coin a 2-in-5 chance.
		if(sh.VitaMax==0){
			Pws[4]="Coin";
		}else{
			Pws[4]="Bomb";
		}
		// The integer overload of Random.Range excludes its upper bound, so each of the five slots
		// 0 to 4 has equal odds.
		powerName=Pws[Random.Range(0,Pws.Length)];
		Graph = GameObject.Find("PowerPk");
		PUM = FindObjectOfType<PowerUpsManager>();
		tmr = transform.FindChild("Cube").GetComponent<MeshRenderer>();
		tcoll = GetComponent<BoxCollider2D>();
		switch(powerName)
		{
		
		// Only Weed and Cocaine take their duration from SaveManager; other types keep PWTime at
		// 1. With Xray, the type's child sprite is revealed only if the Cube mesh is currently
		// visible.
		case "Weed":PWTime=SV._Weedupsec;tsp=Icons[0];if(Xray&&transform.FindChild("Cube").GetComponent<MeshRenderer>().enabled){transform.FindChild("Cube/Weed").GetComponent<SpriteRenderer>().enabled=true;}break;
		case "Cocaine":PWTime=SV._Cocaineupsec;tsp=Icons[1];if(Xray&&transform.FindChild("Cube").GetComponent<MeshRenderer>().enabled){transform.FindChild("Cube/Cocaine").GetComponent<SpriteRenderer>().enabled=true;}break;
		case "Sacca":tsp=Icons[2];if(Xray&&transform.FindChild("Cube").GetComponent<MeshRenderer>().enabled){transform.FindChild("Cube/Sacca").GetComponent<SpriteRenderer>().enabled=true;}break;
		case "Coin":tsp=Icons[3];if(Xray&&transform.FindChild("Cube").GetComponent<MeshRenderer>().enabled){transform.FindChild("Cube/Coin").GetComponent<SpriteRenderer>().enabled=true;}break;
		case "Bomb":tsp=Icons[4];if(Xray&&transform.FindChild("Cube").GetComponent<MeshRenderer>().enabled){transform.FindChild("Cube/Bomba").GetComponent<SpriteRenderer>().enabled=true;}break;
		
		}
	}	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag=="Player")
		{
			picked = true;
			// Hiding the Cube and disabling the collider stop a second pickup from the same
			// object; destruction is delayed because Restime runs as a coroutine on this object.
			Destroy(transform.FindChild("End").gameObject);
			tmr.transform.gameObject.SetActive(false);
			Destroy(gameObject,20);
			tcoll.enabled = false;
			// A null Power means no power is running, so this pickup goes through the frozen icon
			// display.
			if(PUM.Power==null){
				Graph.transform.FindChild("Icon").GetComponent<Image>().sprite=tsp;
				Graph.GetComponent<Animator>().Play("PowerPk");
				switch(powerName)
				{
				case "Weed":
					PUM.Power = powerName;
					PUM.PowerSprite.sprite = tsp;
					StartCoroutine(Restime());
					// PowerTime must be set before StartPoweDurCaro starts, because that coroutine
					// reads it as the bar's maximum before its first yield.
					PUM.PowerTime=PWTime;
					StartCoroutine(PUM.StartPoweDurCaro());
					if(MissionManager.MissionIndex[0]==4 || MissionManager.MissionIndex[1]==4){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission5();
					}
					break;
				// Sacca, Coin and Bomb only start the freeze here; their effect is applied at the
				// end of Restime.
				case "Sacca":StartCoroutine(Restime());break;
				case "Coin":StartCoroutine(Restime());break;
				case "Bomb":StartCoroutine(Restime());if(MissionManager.MissionIndex[0]==13 || MissionManager.MissionIndex[1]==13){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission14();
					}break;
				// Cocaine lands here and becomes the active power like Weed, but with no mission
				// check.
				default:
					PUM.Power = powerName;
					PUM.PowerSprite.sprite = tsp;
					StartCoroutine(Restime());
					PUM.PowerTime=PWTime;
					StartCoroutine(PUM.StartPoweDurCaro());
					break;
				}
			}else{
			// A power is already running, so the pickup's effect is applied immediately with no
			// freeze.
			switch(powerName)
			{
			case "Weed":
				SV._Weed+=1;
				Destroy(transform.root.gameObject,2);
					if(MissionManager.MissionIndex[0]==4 || MissionManager.MissionIndex[1]==4){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission5();
					}
				break;
			case "Cocaine":
				SV._Cocaine+=1;
				Destroy(transform.root.gameObject);
				break;
			case "Sacca":
				GM.playcoin+=50;
				if(UIManager.SFX && !GM._Pause){
					audio.PlayOneShot(PowerSound[0],UIManager.Svolume);
				}
				Destroy(transform.root.gameObject,2);
					if(MissionManager.MissionIndex[0]==5 || MissionManager.MissionIndex[1]==5){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission6();
					}
				break;
			case "Coin":
				GM.playcoin+=1;
				if(UIManager.SFX && !GM._Pause){
					audio.PlayOneShot(PowerSound[1],UIManager.Svolume);
				}	
				if(MissionManager.MissionIndex[0]==1 || MissionManager.MissionIndex[1]==1){
					
					MissionManager MM = FindObjectOfType<MissionManager>();
					MM.Mission2();
				}
				break;
			case "Bomb":
				Instantiate(Explosion,transform.position,transform.rotation);
				if(UIManager.SFX && !GM._Pause){
					audio.PlayOneShot(PowerSound[2],UIManager.Svolume);
				}
				// An active Cocaine power blocks the Bomb's damage; the explosion still appears.
				if(PUM.Power!="Cocaine"){
					sh.VIta--;
					StartCoroutine(sh.Urtato());
				}
				Destroy(transform.root.gameObject,2);
					if(MissionManager.MissionIndex[0]==13 || MissionManager.MissionIndex[1]==13){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission14();
					}
				break;

			default:break;
			}}IM.Invoke("Position",0.02f);

		}
	}
	void Update()
	{
		if(!picked)
		{
			// Unpicked pickups that have moved past x = -12 are removed; picked ones are left to
			// the delayed Destroy.
			if(transform.position.x<-12)
			{
				Destroy(gameObject);
			}
		}
	}
	/// <summary>
	/// Holds the game at time scale 0 for two real seconds, then restores the previous scale and
	/// applies the deferred effect.
	/// </summary>
	IEnumerator Restime()
	{
		// ScaleTime is saved first because the loop overwrites it with 0.
		float startscale = UIManager.ScaleTime;
		float start = Time.realtimeSinceStartup;
		// realtimeSinceStartup ignores timeScale, so the wait still ends: starting at 10.0 s, the
		// loop exits once real time reaches 12.0 s. A pause ends it early.
		while(Time.realtimeSinceStartup < start + 2 && !GM._Pause){
			UIManager.ScaleTime=0;
			Time.timeScale=0;
			PowerUpsManager.ShowPower=true;
			yield return null;
		}PowerUpsManager.ShowPower = false;
		UIManager.ScaleTime = startscale;
		// The saved scale is applied only while canPlay is set; ScaleTime itself is restored
		// either way.
		if(GameManager.canPlay){
			Time.timeScale=UIManager.ScaleTime;
		}
		if(powerName=="Bomb" && PUM.Power!="Cocaine"){
			Instantiate(Explosion,transform.position,transform.rotation);
			if(UIManager.SFX && !GM._Pause){
				audio.PlayOneShot(PowerSound[2],UIManager.Svolume);
			}
			sh.VIta--;
			StartCoroutine(sh.Urtato());
		
		}else if(powerName=="Coin")
		{
			GM.playcoin+=1;
			if(UIManager.SFX && !GM._Pause){
				audio.PlayOneShot(PowerSound[1],UIManager.Svolume);
			}		
			if(MissionManager.MissionIndex[0]==1 || MissionManager.MissionIndex[1]==1){
				
				MissionManager MM = FindObjectOfType<MissionManager>();
				MM.Mission2();
			}
		}else if(powerName=="Sacca")
		{
			GM.playcoin+=50;
			if(UIManager.SFX && !GM._Pause){
				audio.PlayOneShot(PowerSound[0],UIManager.Svolume);
			}	
			if(MissionManager.MissionIndex[0]==5 || MissionManager.MissionIndex[1]==5){
				
				MissionManager MM = FindObjectOfType<MissionManager>();
				MM.Mission6();
			}
		}else if(powerName=="Weed"){
			if(UIManager.SFX && !GM._Pause){
				audio.PlayOneShot(PowerSound[3],UIManager.Svolume);
			}
		}
		// A direct call made after the effect, in addition to the Invoke in OnTriggerEnter2D.
		IM.Position();	
	}
}
