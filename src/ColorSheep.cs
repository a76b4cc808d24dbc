/*
 * Tints for the sheep, chosen by the color name saved in SaveManager; PowerUpsManager later
 * reapplies sheepColor to SheepSprite when no power is active.
 */
using UnityEngine;

public class ColorSheep : MonoBehaviour {
	public SpriteRenderer SheepSprite;
	public string SColor;
	public Color sheepColor;
	SaveManager SV;
	// Use this for initialization
	void Start () {
		SV = FindObjectOfType<SaveManager>();
		SColor = SV._Scolor;
		SheepSprite = GetComponent<SpriteRenderer>();
		// A name with no case here leaves sheepColor at its Inspector value.
		switch(SColor){
		
		case "White":sheepColor=Color.white;break;
		case "Black":sheepColor=Color.gray;break;
		case "Azure":sheepColor=new Color(0,0.706f,0.941f);break;
		case "Pink":sheepColor=new Color(0.996f,0.678f,0.784f);break;
		case "Green":sheepColor=new Color(0f,0.784f,0f);break;
		case "Violet":sheepColor=new Color(0.82f,0f,1f);break;
		case "Orange":sheepColor=new Color(1f,0.42f,0f);break;
		}

	}
}
