/*
 * Gives each ButtonItems with a positive count the next slot number, 1, 2 or 3.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	public ButtonItems[] ITMS;
	public int[] pst;

	void Start (){pst = new int [3];Position();}
	public void Position ()
	{
		int p = 0;
		for (int i = 0; i < ITMS.Length; i++) {if (ITMS[i].Quantità > 0) {ITMS[i].Pst = p + 1;p++;}}
	}
}
