/*
 * XML-serializable save record, with private fields behind plain get/set properties for coins,
 * score, purchases, upgrades, cosmetics and mission counters. Init fills first-run defaults, and
 * SaveManager copies every property to and from its own fields and passes the object to XMLLoader
 * to read and write. No property validates or clamps its value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Marks this class as the document root; with no explicit constructor, the implicit parameterless
/// one lets the serializer create instances.
/// </summary>
[System.Xml.Serialization.XmlRoot]
public class GlobalSettings {

	/// <summary>
	/// The private fields are not serialized themselves; the serializer reads and writes the public
	/// properties that wrap them.
	/// </summary>
	private string version;
	private string lang;
	private string scolor;
	private int coins;
	private int score;
	private int hearts;
	private int weed;
	private int cocaine;

	private bool azurebuy;
	private bool blackbuy;
	private bool pinkbuy;
	private bool greenbuy;
	private bool violetbuy;
	private bool orangebuy;
	private bool cratestartbuy;
	private bool cratestart;

	private int cocaineup;
	private int weedup;
	private float cocaineupsec;
	private float weedupsec;
	private int vitamax;

	private bool cap1;
	private bool cap2;
	private bool occ1;
	private bool occ2;
	private bool occ3;
	private bool xray;
	private bool boc1;
	private bool boc2;
	private bool boc3;

	private int occhiali;
	private int bocca;
	private int cappelli;


	/// <summary>
	/// Missioni is a list of ints rather than one field per mission, so it can grow without
	/// changing this class.
	/// </summary>
	private List<int> missioni;
	private bool full_game;
	private int m0;
	private int m4;
	private int m8;
	private int m9;
	private int m10;
	private int m13;
	private int m16;

	/// <summary>
	/// Version alone is written as an XML attribute of the root; every other property becomes a
	/// child element.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute]
	public string Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	public string Lang
	{
		get
		{
			return lang;
		}
		set
		{
			lang = value;
		}
	}

	public int Coins
	{
		get
		{
			return coins;
		}
		set
		{
			coins = value;
		}
	}
	
	/// <summary>
	/// SaveManager maps Score to its _HighScore field in both directions.
	/// </summary>
	public int Score
	{
		get
		{
			return score;
		}
		set
		{
			score = value;
		}
	}

	public int Hearts
	{
		get
		{
			return hearts;
		}
		set
		{
			hearts = value;
		}
	}

	public int Weed
	{
		get
		{
			return weed;
		}
		set
		{
			weed = value;
		}
	}

	public int Cocaine
	{
		get
		{
			return cocaine;
		}
		set
		{
			cocaine = value;
		}
	}

	public bool AzureBuy
	{
		get
		{
			return azurebuy;
		}
		set
		{
			azurebuy = value;
		}
	}

	public bool BlackBuy
	{
		get
		{
			return blackbuy;
		}
		set
		{
			blackbuy = value;
		}
	}

	public bool PinkBuy
	{
		get
		{
			return pinkbuy;
		}
		set
		{
			pinkbuy = value;
		}
	}

	public bool GreenBuy
	{
		get
		{
			return greenbuy;
		}
		set
		{
			greenbuy = value;
		}
	}

	public bool VioletBuy
	{
		get
		{
			return violetbuy;
		}
		set
		{
			violetbuy = value;
		}
	}

	public bool OrangeBuy
	{
		get
		{
			return orangebuy;
		}
		set
		{
			orangebuy = value;
		}
	}

	public bool CrateStartBuy
	{
		get
		{
			return cratestartbuy;
		}
		set
		{
			cratestartbuy = value;
		}
	}

	public bool CrateStart
	{
		get
		{
			return cratestart;
		}
		set
		{
			cratestart = value;
		}
	}
	
	public int Cocaineup
	{
		get
		{
			return cocaineup;
		}
		set
		{
			cocaineup = value;
		}
	}

	public int Weedup
	{
		get
		{
			return weedup;
		}
		set
		{
			weedup = value;
		}
	}

	/// <summary>
	/// Cocaineupsec and Weedupsec are the only float values; Init starts them at 4 and 2.4 rather
	/// than zero.
	/// </summary>
	public float Cocaineupsec
	{
		get
		{
			return cocaineupsec;
		}
		set
		{
			cocaineupsec = value;
		}
	}

	public float Weedupsec
	{
		get
		{
			return weedupsec;
		}
		set
		{
			weedupsec = value;
		}
	}

	public int VitaMax
	{
		get
		{
			return vitamax;
		}
		set
		{
			vitamax = value;
		}
	}

	/// <summary>
	/// SColor is a free string with no check; Init sets it to "White".
	/// </summary>
	public string SColor
	{
		get
		{
						return scolor;
				}

		set
		{
			scolor = value;
		}
	}

	public bool Cap1
	{
		get
		{
			return cap1;
		}
		set
		{
			cap1 = value;
		}
	}
	public bool Cap2
	{
		get
		{
			return cap2;
		}
		set
		{
			cap2 = value;
		}
	}
	public bool Occ1
	{
		get
		{
			return occ1;
		}
		set
		{
			occ1 = value;
		}
	}
	public bool Occ2
	{
		get
		{
			return occ2;
		}
		set
		{
			occ2 = value;
		}
	}
	public bool Occ3
	{
		get
		{
			return occ3;
		}
		set
		{
			occ3 = value;
		}
	}
	public bool XRay
	{
		get
		{
			return xray;
		}
		set
		{
			xray = value;
		}
	}
	public bool Boc1
	{
		get
		{
			return boc1;
		}
		set
		{
			boc1 = value;
		}
	}
	public bool Boc2
	{
		get
		{
			return boc2;
		}
		set
		{
			boc2 = value;
		}
	}
	public bool Boc3
	{
		get
		{
			return boc3;
		}
		set
		{
			boc3 = value;
		}
	}
	public int Occhiali
	{
		get
		{
			return occhiali;
		}
		set
		{
			occhiali = value;
		}
	}
	public int Bocca
	{
		get
		{
			return bocca;
		}
		set
		{
			bocca = value;
		}
	}
	public int Cappelli
	{
		get
		{
			return cappelli;
		}
		set
		{
			cappelli = value;
		}
	}

	/// <summary>
	/// Full_Game is a plain flag copied to and from SaveManager._Full_Game; Init clears it.
	/// </summary>
	public bool Full_Game
	{
		get
		{
			return full_game;
		}
		set
		{
			full_game = value;
		}
	}

	/// <summary>
	/// Init starts it empty, so a fresh save has no completed mission.
	/// </summary>
	public List<int> Missioni{
		get{
						return missioni;
				}
		set{
						missioni = value;
				}
	}

	/// <summary>
	/// M0 to M16 are seven standalone int counters kept apart from Missioni; Init zeroes all seven.
	/// </summary>
	public int M0
	{
		get
		{
			return m0;
		}
		set
		{
			m0 = value;
		}
	}
	public int M4
	{
		get
		{
			return m4;
		}
		set
		{
			m4 = value;
		}
	}
	public int M8
	{
		get
		{
			return m8;
		}
		set
		{
			m8 = value;
		}
	}
	public int M9
	{
		get
		{
			return m9;
		}
		set
		{
			m9 = value;
		}
	}
	public int M10
	{
		get
		{
			return m10;
		}
		set
		{
			m10 = value;
		}
	}
	public int M13
	{
		get
		{
			return m13;
		}
		set
		{
			m13 = value;
		}
	}
	public int M16
	{
		get
		{
			return m16;
		}
		set
		{
			m16 = value;
		}
	}


	/// <summary>
	/// Resets every field to first-run values. Missioni starts empty.
	/// </summary>
	public void Init()
	{
				// Picks the save language from the device setting: Italian, Spanish and Portuguese
				// keep their own name, while any other language, for example French, falls back to
				// "English".
				switch (Application.systemLanguage.ToString()) {
		case "Italian":
			lang = "Italian";
			break;
		case "Spanish":
			lang = "Spanish";
			break;
		case "Portuguese":
			lang = "Portuguese";
			break;
		default:
			lang = "English";
			break;
		}

		// Init writes "1.0.0", but SaveManager.Save overwrites Version with "1.0" on every save.
		version = "1.0.0";
		
		coins = 0;

		score = 0;

		scolor = "White";
		
		hearts = 0;
		
		weed = 0;
		
		cocaine = 0;

		// All purchase and unlock flags start false, so a new save owns nothing.
		azurebuy = false;
		blackbuy = false;
		pinkbuy = false;
		greenbuy = false;
		violetbuy = false;
		orangebuy = false;
		cratestartbuy = false;
		cratestart = false;
		
		cocaineup = 0;
		
		weedup = 0;
		
		cocaineupsec = 4f;
		weedupsec = 2.4f;
		vitamax = 0;
		
		cap1 = false;
		cap2 = false;
		occ1 = false;
		occ2 = false;
		occ3 = false;
		xray = false;
		boc1 = false;
		boc2 = false;
		boc3 = false;

		occhiali = 0;
		bocca = 0;
		cappelli = 0;


		m0 = 0;
		m4 = 0;
		m8 = 0;
		m9 = 0;
		m10 = 0;
		m13 = 0;
		m16 = 0;
		// A new list is made on each Init, so a reset drops any list previously shared with
		// SaveManager._Missioni.
		missioni = new List<int>();
		full_game = false;
		}

	
}
