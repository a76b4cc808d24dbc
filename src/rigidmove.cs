/*
 * Moves an obstacle left once the player enters its trigger. For Tractor objects it also switches
 * physics and sound every frame to follow the active power-up and audio settings. Start picks an
 * animation variant for the two bird clones, FixedUpdate applies the speed, and Update handles the
 * Tractor case.
 */
using UnityEngine;

public class rigidmove : MonoBehaviour {

    public float Velocity = 2.0f;
    public bool Tractor;
    private PowerUpsManager PUM;
    private Animator _anim;
    private bool canmove;
	// Use this for initialization
	void Start () {
        PUM = FindObjectOfType<PowerUpsManager>();
        if (transform.name == "Bird - Dynamic(Clone)")
        {
            _anim = GetComponent<Animator>();
            // Random.Range with ints excludes the upper bound, so V is 1 or 2.
            _anim.SetInteger("V", Random.Range(1, 3));
        }else if (transform.name == "Only Bird(Clone)")
        {
            _anim = GetComponent<Animator>();
            _anim.SetInteger("V", Random.Range(1, 3));
            _anim.speed = 1.5f;
        }
    }

    void FixedUpdate() 
    {
        // Only x is set and y is kept, so gravity and collisions still act vertically; with
        // Velocity 2 the body moves at (-2, y).
        if (canmove) { GetComponent<Rigidbody2D>().velocity = new Vector2(-Velocity, GetComponent<Rigidbody2D>().velocity.y); }
        else
        {
            // Until the trigger fires, x is forced to 0 on every physics step.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);                  //this change velocity if is near the player
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Tractor)                                                                        //This control the cocaine and sound of the bird :3
        {
            // While the power-up is "Cocaine", the body is dynamic and its Spine and Body
            // colliders are solid; otherwise it is kinematic and both colliders act only as
            // triggers.
            if(PUM.Power == "Cocaine")
            {
                GetComponent<Rigidbody2D>().isKinematic = false;
                CircleCollider2D spine = transform.FindChild("Spine").GetComponent<CircleCollider2D>();
                PolygonCollider2D body = transform.FindChild("Body").GetComponent<PolygonCollider2D>();

                spine.isTrigger = false;
                body.isTrigger = false;
            }else
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
                CircleCollider2D spine = transform.FindChild("Spine").GetComponent<CircleCollider2D>();
                PolygonCollider2D body = transform.FindChild("Body").GetComponent<PolygonCollider2D>();

                spine.isTrigger = true;
                body.isTrigger = true;
            }
            if (UIManager.SFX)
            {
                transform.FindChild("Sound").GetComponent<AudioSource>().volume = UIManager.Svolume;                                         //try to Get the AudioSource volume With the UI
                // Pitch follows Time.timeScale, so the sound slows down when time is slowed.
                transform.FindChild("Sound").GetComponent<AudioSource>().pitch = Time.timeScale;                                             //Set the pitch to timeScale (longer animations)
            }else
            {
                transform.FindChild("Sound").GetComponent<AudioSource>().volume = 0;                                         //try to Get the AudioSource volume With the UI
                transform.FindChild("Sound").GetComponent<AudioSource>().pitch = 1;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // canmove is never reset, and "Only Bird(Clone)" is excluded here, so FixedUpdate keeps
        // that clone at an x speed of 0.
        if (other.CompareTag("Player") && transform.name != "Only Bird(Clone)")
        {
            canmove = true;
        }
    }

}
