/*
 * Slides this object left at speed units per second while the game is playing and unpaused, the
 * sheep is alive, and the sheep is past x -3. When the local x reaches -21.1 or lower, the object
 * jumps to 21.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
	private GameManager GM;
    private Sheep sh;
	public float DimensionX;
	public float speed;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
        sh = FindObjectOfType<Sheep>();
    }
	void Update () {
		if (transform.localPosition.x <= -21.1f)
        {
            transform.localPosition = new Vector3(21, transform.localPosition.y, transform.localPosition.z);
        }
        if (sh.transform.position.x >= -3 && GM._isPlaying && !GM._Pause&&!sh.Dead)
        {
            transform.localPosition = new Vector3(transform.localPosition.x - speed * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
        }
	}
}
