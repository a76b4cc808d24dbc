/*
 * Keeps the camera 5 units ahead of the sheep along x once the sheep reaches x -4, and leaves y
 * and z unchanged. It also starts the mountain background animations once, 0.6 seconds after
 * Start. At that moment all three layers run or all stay frozen, depending on the sheep's Dead and
 * face flags.
 */
using UnityEngine;

public class CAM : MonoBehaviour {
    private Sheep sh;
    public Animator mountains;
    public Animator mountains2;
    public Animator mountains3;
    public Animator sky;
	// Use this for initialization
	void Start () {
        sh = FindObjectOfType<Sheep>();        
        // These two layers stay frozen until Parallax decides their speed.
        mountains2.transform.GetComponent<Animator>().speed=0;
        mountains3.transform.GetComponent<Animator>().speed=0;
        // This is a single Invoke, so the speed decision made in Parallax is not revisited later.
        Invoke("Parallax",0.6f);      
	}
    void Parallax()
    {
        mountains.transform.GetComponent<Animator>().Play("Sfondo");
        if (!sh.Dead&&!sh.face)
        {
         mountains.transform.GetComponent<Animator>().speed=1;
         mountains2.transform.GetComponent<Animator>().speed=1;
         mountains3.transform.GetComponent<Animator>().speed=1;
        }
        else
        {
            mountains.transform.GetComponent<Animator>().speed = 0;
         mountains2.transform.GetComponent<Animator>().speed=0;
         mountains3.transform.GetComponent<Animator>().speed=0;
        }
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Pressing the A key writes a screenshot file.
            Application.CaptureScreenshot("Screenshot.png");
        }
        if (sh.transform.position.x >= -4)
        {
            transform.position = new Vector3(sh.transform.position.x+5, transform.position.y, transform.position.z);
        }
	}
}
