/*
 * Holds the active power's name and its draining duration bar, and applies that power's effects
 * every frame. When Power is null, Update hides the bar UI and restores the default sheep values,
 * tint and time scale. StartPoweDurCaro lowers the slider each fixed step, and Update clears Power
 * once the slider reads 0, which also ends the coroutine. While the static ShowPower is set, time
 * scale is forced to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PowerUpsManager : MonoBehaviour {
	public Image Back;
	public Image Bar;
	public Slider BarAmount;
	public Image Circle;
	public Image PowerSprite;
	public float PowerTime;
	public string Power;
	GameManager GM;
	Sheep sh;
	public GameObject secondBg;
	public ColorSheep CS;
	AudioSource TAS1;
	AudioSource TAS2;
	public AudioClip[] TAC;
	public static bool ShowPower = false;
	void Start(){
		// TAS1 plays TAC[0] once and TAS2 loops TAC[1]; each frame, TAS2 copies TAS1's volume and
		// pitch.
		TAS1 = gameObject.AddComponent<AudioSource>();
		TAS2 = gameObject.AddComponent<AudioSource>();
		TAS1.clip=TAC[0];
		TAS2.clip= TAC[1];
		TAS2.loop=true;
		Power=null;
		GM = FindObjectOfType<GameManager>();
		sh = FindObjectOfType<Sheep>();
	}
	// Update is called once per frame
	void Update () {
		TAS2.volume=TAS1.volume;
		TAS2.pitch=TAS1.pitch;
		if(Power==null){
			Back.enabled=false;
			Bar.enabled=false;
			Circle.enabled=false;
			PowerSprite.enabled=false;
			sh.JumpSpeed=3000;
			sh.fallingSpeed=1;
			sh._anim.speed=1.4f;
			PowerTime=1;
			sh._anim.Play("layer3.Empty");
			CS.SheepSprite.color= CS.sheepColor;
			secondBg.GetComponent<Animator>().SetBool("Weeding",false);
			if(GameManager.canPlay && !ShowPower){
				UIManager.ScaleTime=1;
				Time.timeScale=UIManager.ScaleTime;
			}else{
				Time.timeScale=0;
			}
			TAS1.Stop();TAS2.Stop();
		}
		else
		{
			Back.enabled=true;
			Bar.enabled=true;
			Circle.enabled=true;
			PowerSprite.enabled=true;
			if(GameManager.canPlay && !GM._Pause && GM._isPlaying && !ShowPower){
				Time.timeScale=UIManager.ScaleTime;
			}else{
				Time.timeScale=0;
			}
		}
		
		// Power effects apply only while PowerTime is positive and the game is running and not
		// paused.
		if(PowerTime>0 && GM._isPlaying && !GM._Pause && GameManager.canPlay )
		{
			switch(Power)
			{
			case "Weed":
				sh.JumpSpeed=3500;
				sh.fallingSpeed=0.5f;
				sh._anim.speed=1.9f;
				// This is added every frame the sheep is alive and time is moving, so the total
				// depends on frame count: 60 frames add 12.
				if(Time.timeScale>0 && !sh.Dead)
					GM.DistanceMoltiplier+=0.2f;
				
				secondBg.GetComponent<Animator>().SetBool("Weeding",true);
				if(GameManager.canPlay && !GM._Pause && GM._isPlaying && !ShowPower){
				UIManager.ScaleTime=0.8f;
				Time.timeScale=UIManager.ScaleTime;
				}else{
					Time.timeScale=0;
				}
				if(MissionManager.MissionIndex[0]==8 || MissionManager.MissionIndex[1]==8){
					MissionManager MM = FindObjectOfType<MissionManager>();
					// The IsInvoking check stops a new Mission9 call from being queued on every
					// frame.
					if(!MM.IsInvoking("Mission9")){
					MM.Invoke("Mission9",0.019f);
					}
				}

				break;
			case "Cocaine":
				sh._anim.Play("layer3.super");
				// Both sources start only when neither is playing, so the clips are not restarted
				// each frame; TAS2's loop begins 2.572 s after TAS1.
				if(!TAS1.isPlaying && !TAS2.isPlaying){
				TAS1.PlayDelayed(0);
				TAS2.PlayDelayed(2.572f);
				}
				CS.SheepSprite.color=Color.yellow;
				if(MissionManager.MissionIndex[0]==2 || MissionManager.MissionIndex[1]==2){
						
						MissionManager MM = FindObjectOfType<MissionManager>();
						MM.Mission3();
					}
				break;

			default:break;
			}
		}
		if(BarAmount.value==0){
			Power=null;
		}
	}
	public IEnumerator StartPoweDurCaro(){
		// The bar drops by 0.01 per fixed step, so a PowerTime of 5 lasts 500 steps. Fixed steps
		// do not run while time scale is 0.
		BarAmount.maxValue=PowerTime;
	BarAmount.value=PowerTime;
		while(Power!=null){
		BarAmount.value-=0.01f;
			yield return new WaitForFixedUpdate();		  
	}
}

}
