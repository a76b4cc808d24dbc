/*
 * Initializes the Soomla store with GameAssets. After 0.2 seconds it reads the balance of the
 * first good and saves _Full_Game as true only when that balance is exactly 1, otherwise as false.
 * The save happens in both cases.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
namespace Soomla.Store.CS
{
public class Inizializer : MonoBehaviour {
    SaveManager SV;
	void Start () {
        SoomlaStore.Initialize(new GameAssets());
        Invoke("Check", 0.2f);
    }
    void Check()
    {
        SV = FindObjectOfType<SaveManager>();
        int lts = StoreInfo.Goods[0].GetBalance();
        if (lts == 1)
        {
            SV._Full_Game = true;
            SV.Save();
        }
        else
        {
            SV._Full_Game = false;
            SV.Save();
        }
    }
}
}
