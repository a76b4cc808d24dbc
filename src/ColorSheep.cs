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
		// An unknown colour name leaves sheepColor at its default value.
		switch(SColor){
		
		case "White":sheepColor=Color.white;break;
		// "Black" is shown as gray, possibly so the sprite's detail stays visible.
		case "Black":sheepColor=Color.gray;break;
		// Components are 0-1 fractions written as thousandths, for example 941/1000 = 0.941.
		case "Azure":sheepColor=new Color(0,0.706f,941/1000f);break;
		case "Pink":sheepColor=new Color(996/1000f,678/1000f,784/1000f);break;
		case "Green":sheepColor=new Color(0f,784/1000f,0f);break;
		case "Violet":sheepColor=new Color(820/1000f,0f,1f);break;
		case "Orange":sheepColor=new Color(1f,420/1000f,0f);break;
		}

	}
}
