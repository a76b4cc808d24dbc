using UnityEngine;

public class look : MonoBehaviour {
    Sheep sh;
	// Use this for initialization
	void Start () {
        sh = FindObjectOfType<Sheep>();
	}
	
	// Update is called once per frame
	void Update () {
        // Flips the Y scale so the object faces toward the sheep; the size stays the same and only
        // the sign changes.
        if (sh.transform.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(transform.localScale.x, 0.7640426f, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x, -0.7640426f, transform.localScale.z);
        }
	}
}
