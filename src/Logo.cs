/*
 * Counts launches in the "Voto" preference up to a cap of 5. Each frame it loads the NewMM level
 * once that level can be loaded and the logo animator has reached its End state.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
   public Animator _anim;
   private SaveManager SV;
    void Start()
    {
        // Once the counter reaches 5 it stops growing.
        if (PlayerPrefs.GetInt("Voto", 0) < 5)
        {
            int vt = PlayerPrefs.GetInt("Voto", 0);
            vt++;
            PlayerPrefs.SetInt("Voto", vt);
            PlayerPrefs.Save();
        }
    }
    void CheckADS()
    {
       
    }
	// Update is called once per frame
	void Update () {
        
        if (Application.CanStreamedLevelBeLoaded("NewMM"))
        {
            if (_anim.GetCurrentAnimatorStateInfo(0).IsName("End"))
            {
                Application.LoadLevel("NewMM");
            }
            
        }
	}
}
