/*
 * Shows one consumable item count (Hearts, Weed or Cocaine) as a HUD button and spends it on a
 * tap. Start, FixedUpdate and UseItem copy the saved count for the item named by Value from
 * SaveManager into Quantità and the label. Update shows the button only while the count is
 * positive and the game is playing and not paused, and moves it to slot Pst, which ItemManager
 * assigns. UseItem either heals the Sheep or hands a timed power to PowerUpsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonItems : MonoBehaviour
{
	// general scripts
	public string Value;
	public int Quantità;
	public Text Text;
	private Sheep sh;
	public Image Symbol;
	private GameManager GM;
	private PowerUpsManager PUM;
	public int Pst;
	private SaveManager SV;
	private AudioSource TAS;

	void Start()
	{
		// TAS stays null when the object has no AudioSource; UseItem plays it whenever
		// UIManager.SFX is on.
		if (gameObject.GetComponent<AudioSource>() != null) {TAS = GetComponent<AudioSource> ();}
		SV = FindObjectOfType<SaveManager> ();
		sh = FindObjectOfType<Sheep>();
		GM = FindObjectOfType<GameManager>();
		PUM = FindObjectOfType<PowerUpsManager>();
		// A Value outside the three names leaves Quantità at its inspector value.
		switch(Value)
		{
		case "Hearts":Quantità = SV._Hearts;break;
		case "Weed":Quantità = SV._Weed;break;
		case "Cocaine":Quantità = SV._Cocaine;break;}
		Text.text = string.Empty + Quantità;
	}
	
	/// <summary>
	/// Re-reading every physics step keeps the label in step with any write to the saved counts.
	/// </summary>
	void FixedUpdate()
	{
		switch(Value)
		{
		case "Hearts":Quantità = SV._Hearts;break;
		case "Weed":Quantità = SV._Weed;break;
		case "Cocaine":Quantità = SV._Cocaine;break;}
		Text.text = string.Empty + Quantità;
	}
	
	public void Update()
	{
		if (Quantità > 0 && !GM._Pause && GM._isPlaying){
			GetComponent<Image>().enabled  = true;
			Text.enabled = true;
			Symbol.GetComponent<Image>().enabled = true;}
		else{
			GetComponent<Image>().enabled  = false;
			Text.enabled = false;
			Symbol.GetComponent<Image>().enabled = false;
		}
		// position item
		switch (Pst) {
		case 1 :transform.localPosition = new Vector2 (-44.1f, 182.5f);break;
		case 2 :transform.localPosition = new Vector2 (43.7f, 182.5f);break;
		case 3 :transform.localPosition = new Vector2 (130.5f, 182.5f);break;}
	}

	public void UseItem()
	{
		if (Quantità > 0 && !GM._Pause && GM._isPlaying) {
			// A heart is spent only below full life: VIta 2 and VitaMax 3 gives VIta 3, which also
			// clears CanHeart.
			if (Value == "Hearts" && sh.VIta < sh.VitaMax)
			{
				// Writes Quantità-1 instead of decrementing SV, so this relies on Quantità
				// matching SV._Hearts, which the per-step refresh provides.
				SV._Hearts = Quantità-1;
				sh.VIta = sh.VIta+1;
				if (UIManager.SFX){TAS.volume = UIManager.Svolume;TAS.Play();}
				if (sh.VIta == sh.VitaMax){sh.CanHeart = false;}
			}
			else if (Value == "Weed" && PUM.Power == null)
			{
				SV._Weed--;
				PUM.Power = "Weed";
				PUM.PowerSprite.sprite = Symbol.sprite;
				// The duration comes from the saved upgrade seconds; the coroutine runs on this
				// component and stops if it is disabled or destroyed.
				PUM.PowerTime = SV._Weedupsec;
				StartCoroutine (PUM.StartPoweDurCaro());
				if (UIManager.SFX){TAS.volume = UIManager.Svolume;TAS.Play();}
			}
			else if (Value == "Cocaine" && PUM.Power == null)
			{
				SV._Cocaine--;
				PUM.Power = "Cocaine";
				PUM.PowerSprite.sprite = Symbol.sprite;
				PUM.PowerTime = SV._Cocaineupsec;
				StartCoroutine (PUM.StartPoweDurCaro());
			}
		}
		// Refreshes right away so the label does not wait for the next FixedUpdate.
		switch(Value)
		{
		case "Hearts":Quantità = SV._Hearts;break;
		case "Weed":Quantità = SV._Weed;break;
		case "Cocaine":Quantità = SV._Cocaine;break;}
		Text.text = string.Empty + Quantità;
	}
}
