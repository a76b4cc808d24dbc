/*
 * Player controller. It pushes the body forward at a constant speed, casts lines for the ground
 * and for a wall ahead, and handles jump and glide input from either the editor keyboard or
 * Android touch. While riding a log (wood), jump input flips the Pivot animator between up and
 * down. Trigger contacts cost lives or set VIta to -1, and Update turns a fall or negative VIta
 * into death and calls MissionManager hooks chosen by the static MissionIndex. State is shared
 * with GameManager (_isPlaying), PowerUpsManager (Power), UIManager (SFX, Svolume) and Generator,
 * which has SpawnHeart scheduled while lives are below the maximum.
 */
using UnityEngine;
using System.Collections;

public class Sheep : MonoBehaviour {

	/// <summary>
	/// Start overwrites this with SV._VitaMax; -1 marks a fatal hit and sends both Update and the
	/// trigger handlers down the death path.
	/// </summary>
	public int VIta=3;
	public float Velocity = 9f;
	public float JumpSpeed = 30f;
	public float fallingSpeed = 1f;
	public bool grounded;
	public bool face;
	public bool up= true;
	public bool falling = false;
	/// <summary>
	/// True while gliding, which selects the Planata animation.
	/// </summary>
	private bool planata = false;
	public Transform groundCheck;
	public Transform groundCheck2;
	public Transform faceCheck;
	public Transform faceCheck2;
	public Animator _anim;
	public bool Dead;
	private GameManager GM;
	public bool invincible = false;
	public int VitaMax;
	private AudioSource TAS;
	private AudioSource TASRun;
	public AudioClip GiroSound;
	public AudioClip AuraSound;
	public AudioClip RunSound;
	public AudioClip JumpSound;
	public bool IsPoint = false;
	public AudioClip HurtSound;
	private PowerUpsManager PUM;
	private SaveManager SV;
	private Generator GR;
	private Animator Pivot;
	public bool wood = false;
	private MissionManager MM;
	public bool CanHeart = false;
	public Animator Sf;
	private CAM Pr;
	private UIManager UM;

	/// <summary>
	/// SV has to be found before VitaMax is read from it.
	/// </summary>
	void Start(){
		SV = FindObjectOfType<SaveManager>();
		MM = FindObjectOfType<MissionManager>();
		Pivot = transform.FindChild("Pivot").GetComponent<Animator>();
		GM = FindObjectOfType<GameManager>();
		GR = FindObjectOfType<Generator>();
		UM = FindObjectOfType<UIManager>();
		VitaMax = SV._VitaMax;
		VIta = VitaMax;
		TAS = gameObject.AddComponent<AudioSource> ();
		// The run sound gets its own source on Pivot so that stopping it does not cut the sounds
		// played through TAS.
		TASRun = transform.FindChild("Pivot").gameObject.AddComponent<AudioSource> ();
		TAS.audio.clip = AuraSound;
		TASRun.audio.clip = RunSound;
		TASRun.pitch = 2.4f;
		PUM = FindObjectOfType<PowerUpsManager>();
		Pr = FindObjectOfType<CAM>();
	}
	
	//early
	void FixedUpdate() {
		// giusto per sicurezza
		rigidbody2D.velocity = new Vector2(Velocity, rigidbody2D.velocity.y);
		// The Sf animator speed follows forward speed: a velocity of 9 gives 0.09.
		Sf.speed = rigidbody2D.velocity.x / 100;
	}
	
	//update
	void Update () {

		// Both checks are line casts between two child points that hit only the Ground layer; face
		// blocks jumping below.
		grounded = Physics2D.Linecast (groundCheck.position, groundCheck2.position, 1 << LayerMask.NameToLayer ("Ground"));
		face = Physics2D.Linecast (faceCheck.position, faceCheck2.position, 1 << LayerMask.NameToLayer ("Ground")); 

		// dead??
		if (Dead) {
			// Runs every frame while dead: the body is frozen and kinematic, and CAM.Parallax is
			// invoked again after 0.1 s.
			Pr.Invoke ("Parallax", 0.1f);
			Velocity = 0f;
			JumpSpeed=0f;
			fallingSpeed=0f;
			rigidbody2D.gravityScale = 0f;
			rigidbody2D.mass = 0.0001f;
			rigidbody2D.isKinematic = true;
			// The UIManager source plays only if it is idle, so repeated frames do not restart it.
			if (!UM.GetComponent<AudioSource>().isPlaying && GM._isPlaying && UIManager.SFX){
				UM.GetComponent<AudioSource>().volume = UIManager.Svolume;
				UM.GetComponent<AudioSource>().Play ();
			}
			if (GM._isPlaying){
				// Dead is replayed until Pivot reaches AfterDead, and only then does the next line
				// end play.
				if (!Pivot.GetCurrentAnimatorStateInfo(0).IsName("AfterDead")){Pivot.Play ("Dead");}} // after dead ske
			if (Pivot.GetCurrentAnimatorStateInfo(0).IsName("AfterDead")){GM._isPlaying = false;}}
		// Riding a log makes the body kinematic, so gravity and jump forces do nothing until wood
		// is cleared; a dead body stays kinematic.
		if (wood || Dead) {rigidbody2D.isKinematic = true;} 
		else {rigidbody2D.isKinematic = false;}
		// set?player falling
		if(rigidbody2D.velocity.y<0){
			// falling is cleared only on landing, which blocks new jumps until then.
			falling = true;}
		// Dead
		if (transform.position.y<-2.4f || VIta < 0){
			if (!UM.GetComponent<AudioSource>().isPlaying && GM._isPlaying && UIManager.SFX){
				UM.GetComponent<AudioSource>().volume = UIManager.Svolume;
				UM.GetComponent<AudioSource>().Play ();}
			if (VIta > -1){GM._isPlaying = false;}
			// dying
			Velocity = 0f;
			// Mission1 fires only on the transition into Dead, and only while mission slot 0 holds
			// index 0.
			if (MissionManager.MissionIndex[0]==0 && !Dead){MM.Mission1 ();Dead = true;}
			else {Dead = true;}
			// Mission15 is called on every frame this block runs.
			if (MissionManager.MissionIndex[0]==14 || MissionManager.MissionIndex[1] == 14){MM.Mission15();}}
		// splesh
		if (MissionManager.MissionIndex[0] == 18 || MissionManager.MissionIndex[1] == 18){
			if (transform.position.y<-2.4f){if (Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sotto")){MM.Mission19();}}}

		// audio Run and falling
		if ((grounded || wood) && ! Dead){if (!TASRun.isPlaying && UIManager.SFX && GameManager.canPlay){TAS.audio.clip = RunSound;TASRun.volume = UIManager.Svolume;TASRun.Play ();}}
		else if ((falling || Dead) && TASRun.isPlaying){TASRun.Stop();}
		//amin player
		if (grounded){
			// Landing resets falling and gliding.
			_anim.Play ("Run");
			falling=false;
			planata = false;}
		else if (planata){_anim.Play ("Planata");}
		else{_anim.Play ("Jump");}
		// Jump
		if (Application.platform == RuntimePlatform.WindowsEditor && GameManager.canPlay && ! face){
			if (! wood) {
				// A jump needs ground under the sheep and no downward motion; the force is applied
				// in a single frame.
				if(Input.GetButtonDown("Jump") && grounded && !falling) {if (UIManager.SFX){TASRun.PlayOneShot(JumpSound, UIManager.Svolume);}
					rigidbody2D.AddForce(new Vector2(0f,JumpSpeed),ForceMode2D.Force);}
				if (falling) {
					if (Input.GetButton("Jump")) {
						// Holding jump while falling fixes the downward speed at −fallingSpeed (−1
						// by default), which is the glide.
						rigidbody2D.velocity = new Vector2(Velocity, -fallingSpeed);
						planata = true;}
					else {planata = false;}}}
			// wood player up down
			else{if(Input.GetButtonDown("Jump")){if (Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sopra") || Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sotto")){if (up){Pivot.Play ("TroncoUp");up=false;if (UIManager.SFX){TAS.PlayOneShot (GiroSound, UIManager.Svolume);}
						// mission
						if (MissionManager.MissionIndex [0] == 7 || MissionManager.MissionIndex [1] == 7) {MissionManager MS = FindObjectOfType<MissionManager> ();MS.Mission8 ();}
						else if(MissionManager.MissionIndex [0] == 10 || MissionManager.MissionIndex [1] == 10){MissionManager MS1 = FindObjectOfType<MissionManager>();if (!MS1.IsInvoking ("Mission11")){MS1.Invoke ("Mission11", 0.1f);	}}}
					else if (!up){Pivot.Play ("TroncoDown");up=true; if (UIManager.SFX){TAS.PlayOneShot (GiroSound, UIManager.Svolume);}}}}}}

		// jump android
		if (Application.platform == RuntimePlatform.Android && GameManager.canPlay && ! face && Input.touchCount > 0) {
			// Touch jumps also need IsPoint, which DetectInputDown sets and DetectInputUp clears.
			if (! wood) {
				if(Input.GetTouch(0).phase == TouchPhase.Began && IsPoint && grounded && !falling) {
					if (UIManager.SFX){TASRun.PlayOneShot(JumpSound, UIManager.Svolume);}
					rigidbody2D.AddForce(new Vector2(0f,JumpSpeed));}
				if (falling) {
					if (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved) {
						// A held or moving first touch glides while the current horizontal speed
						// is kept.
						rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, -fallingSpeed);
						planata = true;}
					else {planata = false;}}}
			// wood player x and y android
			else{if(Input.GetTouch(0).phase == TouchPhase.Began && IsPoint){if (Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sopra") || Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sotto")){if (up){Pivot.Play ("TroncoUp");up=false;if (UIManager.SFX){TAS.PlayOneShot (GiroSound, UIManager.Svolume);}
						// mission
						if (MissionManager.MissionIndex [0] == 7 || MissionManager.MissionIndex [1] == 7) {MissionManager MS = FindObjectOfType<MissionManager> ();MS.Mission8 ();}
						else if (MissionManager.MissionIndex [0] == 10 || MissionManager.MissionIndex [1] == 10) {MissionManager MS1 = FindObjectOfType<MissionManager> ();if (!MS1.IsInvoking ("Mission11")) {MS1.Invoke ("Mission11", 0.1f);}}}

						else if (! up){Pivot.Play ("TroncoDown");up=true; if (UIManager.SFX){TAS.PlayOneShot (GiroSound, UIManager.Svolume);}}}}}}

		// Lives are clamped to the maximum first, so the heart check below sees the clamped value.
		if (VIta > VitaMax) {VIta = VitaMax;} 
		// At full life any pending heart spawn is cancelled. Below it, one is scheduled 20 to 29 s
		// ahead, because the integer Random.Range excludes 30, and only if none is already
		// pending.
		if (VIta == VitaMax){if (GR.IsInvoking ("SpawnHeart")){GR.CancelInvoke ("SpawnHeart");}} 
		else if (!GR.IsInvoking ("SpawnHeart")) {GR.Invoke ("SpawnHeart", Random.Range (20, 30));}

	}

	// colider

	void OnTriggerEnter2D(Collider2D other){
		// Entering a log starts riding in the up, Sopra state.
		if (other.CompareTag ("DeactiveJ") && !wood) {wood = true;up = true;Pivot.Play ("Sopra");}
		// Riding ends only once Pivot is settled in Sopra or Sotto; OnTriggerStay2D keeps retrying
		// while still inside the trigger.
		if (other.CompareTag ("ActiveJ")){if (Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sopra") || Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sotto")){wood = false;}}
		// Setting VIta to -1 hands death to Update and to the DeadZone, bomb and tnt branches.
		if (other.CompareTag ("IDZ")){VIta = -1;
			if (!UM.GetComponent<AudioSource>().isPlaying && GM._isPlaying && UIManager.SFX){
				UM.GetComponent<AudioSource>().volume = UIManager.Svolume;
				UM.GetComponent<AudioSource>().Play ();}}
		// Damage costs one life unless invincible or the Cocaine power is active, and each hit
		// starts the Urtato invincibility window.
		if (other.CompareTag ("DeadZone")) {
			// mission 15
			if (VIta == -1){
				// mission condition die
				if (MissionManager.MissionIndex[0] == 0 && !Dead){MM.Mission1 ();Dead = true;}
				else {Dead = true;}
				if (MissionManager.MissionIndex[0]==14 || MissionManager.MissionIndex[1] == 14){MM.Mission15();}}
			// LowVita
			if (VIta > -1 && !invincible && PUM.Power != "Cocaine"){StartCoroutine (Urtato ());VIta = VIta - 1;if (UIManager.SFX){TAS.PlayOneShot(HurtSound, UIManager.Svolume);}}
			// if power cocain kill enemy
			if (PUM.Power == "Cocaine"){if (other.name == "Palumma Sprite"){if (other.transform.parent.parent.GetComponent <rigidmove>()){
						other.transform.parent.parent.GetComponent <rigidmove>().Velocity = 0f;}
					if (UIManager.SFX){other.GetComponent<AudioSource>().volume = UIManager.Svolume;other.GetComponent<AudioSource>().Play ();}
					other.transform.GetComponent<Animator>().Play ("birdDie");Destroy (other,3f);}
				else if (other.name == "Stelo"){if (UIManager.SFX){other.GetComponent<AudioSource>().volume = UIManager.Svolume;other.GetComponent<AudioSource>().Play ();}
					// For a plant stem, the death animation plays on its sibling Testa.
					other.transform.parent.FindChild("Testa").GetComponent<Animator>().Play ("carnivoraDie");Destroy (other,3f);}}}


		// bomb and tnt damage
		if (other.CompareTag ("bomb")){
			// mission 15
			if (VIta == -1){
				// mission condition die
				if (MissionManager.MissionIndex[0] == 0 && !Dead){MM.Mission1 ();Dead = true;}
				else {Dead = true;}
				// In this bomb branch a hit costs one life, and mission index 9 in either slot
				// calls Mission10.
				if (MissionManager.MissionIndex[0]==14 || MissionManager.MissionIndex[1] == 14){MM.Mission15();}}
			// LowVita
			if (VIta > -1 && !invincible && PUM.Power != "Cocaine"){StartCoroutine (Urtato ());VIta-=1;}
			// mission 10
			if(MissionManager.MissionIndex [0] == 9 || MissionManager.MissionIndex [1] == 9){MissionManager MS = FindObjectOfType<MissionManager>(); MS.Mission10();}}
		// tnt costs two lives, so VIta 1 drops to −1 and VIta 0 to −2, both of which are fatal in
		// Update.
		if (other.CompareTag ("tnt")){
			// mission 15
			if (VIta == -1){
				// mission condition die
				if (MissionManager.MissionIndex[0] == 0 && !Dead){MM.Mission1 ();Dead = true;}
				else {Dead = true;}
				if (MissionManager.MissionIndex[0]==14 || MissionManager.MissionIndex[1] == 14){MM.Mission15();}}
			// LowVita
			if (VIta > -1 && !invincible && PUM.Power != "Cocaine"){StartCoroutine (Urtato ());VIta-=2;}}

	}

	/// <summary>
	/// Retries ending the ride when the Pivot state was mid-turn on entry.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if (other.CompareTag("ActiveJ") && wood){if (Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sopra") || Pivot.GetCurrentAnimatorStateInfo (0).IsName ("Sotto")){wood = false;}}}
	// urtato
	public IEnumerator Urtato (){
		//AddEffect
		invincible = true;
		// Invincibility lasts 1.2 s, shown by the fading state on layer2.
		_anim.Play("layer2.fading");

		yield return new WaitForSeconds(1.2f);

		//remove effect
		invincible = false;
		// Clearing the flag lets the next hit cost lives again.
		_anim.Play("layer2.Empty");
	}
	// touch inut down
	public void DetectInputDown(){IsPoint = true;}
	// touch inut up
	public void DetectInputUp(){IsPoint = false;}

}
