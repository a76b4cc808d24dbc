/*
 * Spawns exactly one object at its own position on Start. It chooses among five cases with equal
 * odds: a heart or bird, a bird, coins, a crate or bird, and TNT or coins. The heart and crate
 * cases depend on flags granted elsewhere, and each spawned heart or crate consumes its flag.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour {

    public Transform spwup;
    private int R;
    private Sheep sh;
    private SaveManager SV;
    public Transform[] birds;
    public Transform[] coins;
    public Transform[] Cassa;
    public Transform[] TNTs;
    public Transform Heart;
    private Generator GR;
    public bool CanTNT;
	void Start () {
        SV = FindObjectOfType<SaveManager>();
        sh = FindObjectOfType<Sheep>();
        GR = FindObjectOfType<Generator>();
        // This is the integer overload of Random.Range, so R ranges from 0 to 4.
        R = Random.Range(0, 5);
        
		switch ( R)
        {
			// CanHeart is cleared here, so one grant from Generator yields at most one heart.
			case 0:if(sh.CanHeart){
					Instantiate(Heart, transform.position, transform.rotation);
					sh.CanHeart=false;
					}else{
				Instantiate(birds[Random.Range(0,birds.Length)],transform.position,transform.rotation);
					 }
                break;
            case 1:
                Instantiate(birds[Random.Range(0, birds.Length)], transform.position, transform.rotation);
                break;
            case 2:
                Instantiate(coins[Random.Range(0, coins.Length)], transform.position, transform.rotation);
                break;
            case 3:
                // The crate is lifted 1 or 2 units, because integer Random.Range(1,3) excludes 3.
                // Cassa[1] is used only when _XRay is set and _Occhiali is 3. Either branch clears
                // CanCrate and re-arms it through Generator after 20 seconds.
                if (GR.CanCrate)
                {if(SV._XRay&&SV._Occhiali==3){Instantiate(Cassa[1], transform.position+new Vector3(0,Random.Range(1,3),0), transform.rotation);GR.CanCrate = false; GR.Invoke("SpawnCassa", 20);}else{
                    Instantiate(Cassa[0], transform.position + new Vector3(0, Random.Range(1, 3), 0), transform.rotation); GR.CanCrate = false; GR.Invoke("SpawnCassa", 20);}}
                else
                {
                    Instantiate(birds[Random.Range(0, birds.Length)], transform.position, transform.rotation);
                }
                break;
            case 4:
                if (CanTNT)
                {
                    // TNT is placed 0.9 units below the spawn point.
                    Instantiate(TNTs[Random.Range(0, TNTs.Length)], transform.position - new Vector3(0, 0.9f, 0), transform.rotation);
                }
                else 
                {
                    Instantiate(coins[Random.Range(0,coins.Length)], transform.position, transform.rotation);
                }
                break;
        }
	}
	
	
}
