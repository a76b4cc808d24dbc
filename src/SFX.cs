using UnityEngine;

public class SFX : MonoBehaviour {
    private AudioSource tas;
	// Use this for initialization
	void Start () {
        tas = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // The pitch follows timeScale, so the sound stops while the game is paused at zero.
        tas.pitch = Time.timeScale;
        if (UIManager.SFX)
        {
            tas.volume = UIManager.Svolume;
        }
        else
        {
            tas.volume = 0;
        }
	}
}
