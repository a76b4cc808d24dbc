/*
 * Keeps the saved game in public fields for the rest of the game to read and change. Awake sets a
 * 60 fps target and keeps the object across scene loads. Start looks up the "Global Settings" file
 * entry, fills defaults with Init and calls Load, which reads through XMLLoader and copies each
 * GlobalSettings property into a matching underscore field. Save does the reverse copy and writes
 * the file, so edits to the fields are lost unless Save is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;
using XMLEncrypto;

public class SaveManager : MonoBehaviour {
	
	/// <summary>
	/// Null until Start runs, so Load or Save called earlier fails on it.
	/// </summary>
	private FileProperties fileProperties;
	public static bool StartStore;
	
	private GameManager GM;
	/// <summary>
	/// Replaced by the object Load returns; Save writes back into that same instance.
	/// </summary>
	GlobalSettings gSettings = new GlobalSettings();
	
	public string _Lang;
	public int _Coins;
	public int _HighScore;
	public int _Hearts;
	public int _Weed;
	public int _Cocaine;
	public bool _AzureBuy;
	public bool _BlackBuy;
	public bool _PinkBuy;
	public bool _GreenBuy;
	public bool _VioletBuy;
	public bool _OrangeBuy;
	public bool _CrateStartBuy;
	public bool _CrateStart;
	public string _Scolor;
	
	public int _VitaMax;
	public int _Cocaineup;
	public int _Weedup;
	public float _Cocaineupsec;
	public float _Weedupsec;
	
	public bool _Cap1;
	public bool _Cap2;
	public bool _Occ1;
	public bool _Occ2;
	public bool _Occ3;
	public bool _XRay;
	public bool _Boc1;
	public bool _Boc2;
	public bool _Boc3;
	
	public int _Occhiali;
	public int _Bocca;
	public int _Cappelli;
	
	public bool _Full_Game;
	
	public List<int> _Missioni;
	public int _M0;
	public int _M4;
	public int _M8;
	public int _M9;
	public int _M10;
	public int _M13;
	public int _M16;
	/// <summary>
	/// Starts true and is set false right after the first Load.
	/// </summary>
	public static bool CanADS = true;
	// Use this for initialization
	void Start () {
		      Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
		fileProperties = XMLFileProperties.Asset.GetFileProperties("Global Settings");
		// A first start has no file, so the loaded values are Init's.
		gSettings.Init();
		Load ();
				CanADS = false;

		
	}
	
	public void Load()
	{
		
		// The result is cast with as, so a returned object of another type leaves gSettings null
		// and the copies below throw.
		gSettings = XMLLoader.LoadData(fileProperties.XMLProperties, gSettings, true) as GlobalSettings;
		
		// Load data here
		_Lang = gSettings.Lang;
		_Coins = gSettings.Coins;
		_HighScore = gSettings.Score;
		_Hearts = gSettings.Hearts;
		_Weed = gSettings.Weed;
		_Cocaine = gSettings.Cocaine;
		
		_AzureBuy = gSettings.AzureBuy;
		_BlackBuy = gSettings.BlackBuy;
		_PinkBuy = gSettings.PinkBuy;
		_GreenBuy = gSettings.GreenBuy;
		_VioletBuy = gSettings.VioletBuy;
		_OrangeBuy = gSettings.OrangeBuy;
		_CrateStartBuy = gSettings.CrateStartBuy;
		_CrateStart = gSettings.CrateStart;
		
		_Scolor = gSettings.SColor;
		_Cocaineup = gSettings.Cocaineup;
		_Cocaineupsec = gSettings.Cocaineupsec;
		_Weedup = gSettings.Weedup;
		_Weedupsec = gSettings.Weedupsec;
		_VitaMax = gSettings.VitaMax;
		
		
		_Cap1 = gSettings.Cap1;
		_Cap2 = gSettings.Cap2;
		_Occ1 = gSettings.Occ1;
		_Occ2 = gSettings.Occ2;
		_Occ3 = gSettings.Occ3;
		_XRay = gSettings.XRay;
		_Boc1 = gSettings.Boc1;
		_Boc2 = gSettings.Boc2;
		_Boc3 = gSettings.Boc3;
		
		_Occhiali = gSettings.Occhiali;
		_Bocca = gSettings.Bocca;
		_Cappelli = gSettings.Cappelli;

		// Lists are references, so _Missioni and gSettings.Missioni are the same list and adding
		// to _Missioni changes the settings object before Save runs.
		_Missioni = gSettings.Missioni;
		_Full_Game = gSettings.Full_Game;


		_M0=gSettings.M0;
		_M4=gSettings.M4;
		_M8=gSettings.M8;
		_M9=gSettings.M9;
		_M10=gSettings.M10;
		_M13=gSettings.M13;
		_M16=gSettings.M16;
	}
	
	public void Save()
	{
		// Version is always written as "1.0", whatever was loaded.
		gSettings.Version = "1.0";

		gSettings.Lang = _Lang;
		gSettings.Coins = _Coins;
		// The high score is stored under Score.
		gSettings.Score = _HighScore;
		gSettings.Hearts = _Hearts;
		gSettings.Weed = _Weed;
		gSettings.Cocaine = _Cocaine;
		
		gSettings.AzureBuy = _AzureBuy;
		gSettings.BlackBuy = _BlackBuy;
		gSettings.PinkBuy = _PinkBuy;
		gSettings.GreenBuy = _GreenBuy;
		gSettings.VioletBuy = _VioletBuy;
		gSettings.OrangeBuy = _OrangeBuy;
		gSettings.CrateStartBuy = _CrateStartBuy;
		gSettings.CrateStart = _CrateStart;

		gSettings.SColor =_Scolor;
		
		gSettings.Cocaineup = _Cocaineup;
		gSettings.Cocaineupsec = _Cocaineupsec;
		gSettings.Weedup = _Weedup;
		gSettings.Weedupsec = _Weedupsec;
		gSettings.VitaMax = _VitaMax;
		
		gSettings.Cap1 = _Cap1;
		gSettings.Cap2 = _Cap2;
		gSettings.Occ1 = _Occ1;
		gSettings.Occ2 = _Occ2;
		gSettings.Occ3 = _Occ3;
		gSettings.XRay = _XRay;
		gSettings.Boc1 = _Boc1;
		gSettings.Boc2 = _Boc2;
		gSettings.Boc3 = _Boc3;
		
		gSettings.Occhiali = _Occhiali;
		gSettings.Bocca = _Bocca;
		gSettings.Cappelli = _Cappelli;
		gSettings.Full_Game = _Full_Game;

		gSettings.Missioni = _Missioni;
		gSettings.M0 = _M0;
		gSettings.M4 = _M4;
		gSettings.M8 = _M8;
		gSettings.M9 = _M9;
		gSettings.M10 = _M10;
		gSettings.M13 = _M13;
		gSettings.M16 = _M16;
		
		// On failure only a log line is written; the fields keep their values and nothing retries.
		if(XMLLoader.SaveData(fileProperties.XMLProperties, gSettings, false))
		{
			Debug.Log("Successfully Saved!");
		}
		else
		{
			Debug.Log("Unable to save data!!");
		}
	}
	
	void Awake(){
		// Awake runs before Start, so the frame target and DontDestroyOnLoad are in place before
		// the first Load.
		Application.targetFrameRate = 60;
		DontDestroyOnLoad(transform.gameObject);
				
	}

}
