/*
 * Spawns terrain pieces at its own position whenever the previous piece's End child has moved left
 * of the spawner. About every 86 to 87 seconds, SpawnTr swaps in the TR piece and starts
 * SpawnEnemys. SpawnEnemys drops balloons from SpwUp only while the latest terrain is a clone
 * named "TRONCO!". CanCrate turns on 22 seconds after Start, and Randomizer reads it, clears it
 * and schedules SpawnCassa again.
 */
using UnityEngine;

public class Generator : MonoBehaviour {
	public Transform[] terrains;
	public Transform[] ballons;
	public Transform[] coinsT;
    public Transform TR;
	public Transform LTerrain;
	public Transform LBird;
	public Transform _end;
	public Transform _endbird;
	public float TerrainMin=1;
	public float TerrainMax=2;
	public float BirdMin=1;
	public float BirdMax=2;
    public Transform spwup;
    public string[] Voids;
    private Sheep sh;
    public bool CanCrate;
	void Start () {
        sh = FindObjectOfType<Sheep>();
        spwup = transform.Find("SpwUp").transform;
        Voids = new string[2];
        Voids[0] = "SpawnEnemys";
        Voids[1] = "SpawnObjects";
		SpawnTerrain ();
        // This is the integer overload of Random.Range, so the delay is either 86 or 87 seconds.
        Invoke("SpawnTr", Random.Range(86, 88));
        Invoke("SpawnCassa", 22);
	}
    /// <summary>
    /// i walks the terrains array in order for the opening pieces.
    /// </summary>
    int i;
	void SpawnTerrain()
	{
        print(i);
		if (_end.position.x < transform.position.x)
		{
            // The first Length-1 pieces come in array order. After that the random pick also
            // excludes the last index. For example, with 5 terrains, indices 0 to 3 appear, and
            // index 4 is never spawned here.
            if (i< terrains.Length-1)
            {
                LTerrain = Instantiate(terrains[i], transform.position, transform.rotation) as Transform;
                i++;
            }
            else
            {
                LTerrain = Instantiate(terrains[Random.Range(0, terrains.Length - 1)], transform.position, transform.rotation) as Transform;
            }
            // The next spawn waits until this new piece's End passes the spawner.
            _end = LTerrain.FindChild("End").transform;
            Invoke("SpawnTerrain", Random.Range(TerrainMin, TerrainMax));
		}
        else
        {
            // The previous piece has not cleared the spawner yet, so this polls again in 1 second.
            Invoke("SpawnTerrain", 1);
        }
	}
    void SpawnEnemys()
    {
        // The Invoke sits inside this check, so the balloon loop ends once the latest terrain is
        // anything else.
        if (LTerrain.name == "TRONCO!(Clone)")
        {
            if (_endbird)
            {
                // A new balloon appears only after the previous balloon's End has passed the
                // spawner.
                if (_endbird.position.x < transform.position.x)
                {
                    LBird = Instantiate(ballons[Random.Range(0, ballons.Length)], spwup.transform.position, spwup.transform.rotation) as Transform;
                    _endbird = LBird.FindChild("End").transform;
                }
            }
            else
            {
                LBird = Instantiate(ballons[Random.Range(0, ballons.Length)], spwup.transform.position, spwup.transform.rotation) as Transform;
                _endbird = LBird.FindChild("End").transform;
            }
            Invoke("SpawnEnemys", 2);
        }
    }
    void SpawnTr()
    {
        // Any pending regular terrain spawn is cancelled so it cannot overlap the TR piece.
        CancelInvoke("SpawnTr");
        CancelInvoke("SpawnTerrain");
        // One pending call at most, so retries start no second bird loop.
        if (!IsInvoking("SpawnEnemys")) { Invoke("SpawnEnemys", 2); }
        
        if (_end.position.x < transform.position.x)
        {  
            LTerrain = Instantiate(TR, transform.position, transform.rotation) as Transform;
            _end = LTerrain.FindChild("End").transform;
            // Regular terrain resumes after the TR piece.
            Invoke("SpawnTerrain", Random.Range(TerrainMin, TerrainMax));

            if (!IsInvoking("SpawnTr")) { Invoke("SpawnTr", Random.Range(86, 88)); }
        }
        else if (!IsInvoking("SpawnTr"))
        {
            Invoke("SpawnTr", 1);
        }
    }
    /// <summary>
    /// This sets the flag that Randomizer's first case uses to spawn a heart.
    /// </summary>
    void SpawnHeart()
    {
        sh.CanHeart = true;
    }
    void SpawnCassa()
    {
        CanCrate = true;
    }
}
