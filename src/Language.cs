/*
 * Picks one of five languages kept in the save data, fills shared static string tables with that
 * language's text and, in the scene named "NewMM", writes text straight into the assigned UI Text
 * components. Start reads the saved language from the SaveManager in the scene and then calls
 * ChangeLanguage, so the tables are filled once per scene load. SettingLang moves the language one
 * step around a fixed cycle (English, Italian, Spanish, Portuguese, Russo, then back to English),
 * saves it, and refills every text. The tables are static, so other scripts can read them without
 * a reference to this component, and they keep whatever the last ChangeLanguage call wrote.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour 
{
	/// <summary>
	/// Current language key, shared by all instances. ChangeLanguage and SettingLang compare it
	/// against five exact strings. Any other value, null included, matches no branch, so no text is
	/// written and the cycle in SettingLang cannot start.
	/// </summary>
	public static string Lang;

    public Text Settings;
    public Text Exit;
    public Text BtnMission;
	/// <summary>
	/// Item descriptions for the menu scene. Indices 0 to 6 are written, so the array needs at
	/// least seven elements there.
	/// </summary>
	public Text[] Descs;
	public ColorSelector CS;
	public StoreItem SI;
	
	/// <summary>
	/// Every element gets Buttons[0], so this array may have any length, including zero.
	/// </summary>
	public Text[] BTNbuy;
	/// <summary>
	/// Element i takes Colors[i]. A length above 7 would index past Colors and throw before the
	/// later steps run.
	/// </summary>
	public Text[] TxtColor;
	/// <summary>
	/// Element i takes StSec[i], so the length must not exceed 6.
	/// </summary>
	public Text[] StoreSections;
	/// <summary>
	/// Indices 0 and 1 are written, so at least two elements are needed in the menu scene.
	/// </summary>
	public Text[] MenuSections;
	/// <summary>
	/// Indices 0 to 8 are written, so at least nine elements are needed in the menu scene.
	/// </summary>
	public Text[] UtilityNames;
	/// <summary>
	/// Indices 0 to 2 are written, so at least three elements are needed.
	/// </summary>
	public Text[] Video;
	/// <summary>
	/// Indices 0 to 3 are written, so at least four elements are needed.
	/// </summary>
	public Text[] Voto;
	public Text Descrizione_Utility;
	public Utility UButton;

    /// <summary>
    /// Popup messages. Every language branch fills slots 0 to 4, and the array is allocated once
    /// with exactly five slots.
    /// </summary>
    public static string[] Popus = new string[5];

    /// <summary>
    /// Button captions. Within this class only index 0 is read, for the buy labels. Indices 1 and 2
    /// are filled in every branch as well.
    /// </summary>
    public static string[] Buttons = new string[3];

    /// <summary>
    /// Seven color names. Their index order is the order used to label TxtColor.
    /// </summary>
    public static string[] Colors = new string[7];

    /// <summary>
    /// Six store section titles, copied index for index into StoreSections.
    /// </summary>
    public static string[] StSec = new string[6];

    /// <summary>
    /// Three prefixes for the score lines. They are assigned after the scene check, so they are
    /// filled in every scene.
    /// </summary>
    public static string[] Ingame = new string[3];

    /// <summary>
    /// Ends with a space, so text appended directly after it stays separated from the word.
    /// </summary>
    public static string Level;

    /// <summary>
    /// The whole countdown is held in one string, with runs of spaces between the numbers and the
    /// final word.
    /// </summary>
    public static string T2S;

    public static string Pause;

    /// <summary>
    /// Flag sprites, indexed in cycle order: 0 English, 1 Italian, 2 Spanish, 3 Portuguese, 4
    /// Russo. At least five are needed.
    /// </summary>
    public Sprite[] flags;

    /// <summary>
    /// Must have direct children named "Image" and "Text", because ChangeLanguage looks them up by
    /// those names.
    /// </summary>
    public Button flagbtn;

    /// <summary>
    /// Index 0 gets a heading and index 1 gets the multi-line credits text, so at least two
    /// elements are needed.
    /// </summary>
    public Text[] StatsTXT;

    /// <summary>
    /// Found in Start. It supplies the saved language and high score, and SettingLang persists
    /// through it.
    /// </summary>
    private SaveManager SV;

    /// <summary>
    /// Found in Start. It is used only by SettingLang, to schedule its "Info" method after a
    /// language change.
    /// </summary>
    private MissionManager MM;

    /// <summary>
    /// Titles for 22 missions. The same index in MissionDesc holds that mission's description, and
    /// the last two slots carry placeholder text.
    /// </summary>
    public static string[] MissionTitles = new string[22];

    public static string[] MissionDesc = new string[22];

	// Use this for initialization
	void Start () 
	{
        // FindObjectOfType returns the first active instance it finds, so one MissionManager and
        // one SaveManager are expected per scene.
        MM = FindObjectOfType<MissionManager>();
        SV = FindObjectOfType<SaveManager>();

		// Overwrites the static value left by any earlier scene, so the saved choice always wins
		// when a scene starts.
		Lang = SV._Lang;

        // Must come after Lang is set, because every branch of ChangeLanguage is chosen by
        // comparing Lang.
        ChangeLanguage();

	}

    /// <summary>
    /// Each branch follows the same order. It first fills the static tables, then writes the menu
    /// UI if the scene is "NewMM", then fills Ingame. Nothing is cleared beforehand, so a slot
    /// keeps its previous text unless a branch overwrites it.
    /// </summary>
    void ChangeLanguage() 
    {
		// English branch. The branches below write the same slots at the same indices, so one
		// language's array layout holds for every language.
		if (Lang == "English") 
		{
            Popus[0] = "You have reached the maximal quantity!";
            Popus[1] = "You do not have enough coins for this!\nDo you want to get more coins?";
            Popus[2] = "Error:\nNo internet connection.";
            Popus[3] = "Error:\nUnable to load the video.\nPlease try again later.";
			Popus [4] = "You received 400 coins";

			Buttons[0] = "Buy";
			Buttons[1] = "Apply";
			Buttons[2] = "Remove";
			
			Colors[0] = "White";
			Colors[1] = "Azure";
			Colors[2] = "Black";
			Colors[3] = "Pink";
			Colors[4] = "Green";
			Colors[5] = "Violet";
			Colors[6] = "Orange";
			
			StSec[0] = "Items";
			StSec[1] = "Upgrades";
			StSec[2] = "Wool color";
			StSec[3] = "Buy coins";
			StSec[4] = "Free coins";
			StSec[5] = "Accessories";

            Level = "Level ";
            T2S = "3              2              1                  GO!...";
            Pause = "Pause!";

            MissionTitles[0] = "Welcome!";
            MissionTitles[1] = "For an extra dollar";
            MissionTitles[2] = "I'm the king of the world!";
            MissionTitles[3] = "1 kilometers";
            MissionTitles[4] = "Bad habit";
            MissionTitles[5] = "Easy Money";
            MissionTitles[6] = "fundraising";
            MissionTitles[7] = "Headache";
            MissionTitles[8] = "Hopped";
            MissionTitles[9] = "Kamikaze";
            MissionTitles[10] = "Houston we have a problem";
            MissionTitles[11] = "007";
            MissionTitles[12] = "Life is Beautiful";
            MissionTitles[13] = "parcel bomb";
            MissionTitles[14] = "The life savings";
            MissionTitles[15] = "We do a bit of shopping";
            MissionTitles[16] = "Smoke Weed Every Day!";
            MissionTitles[17] = "Pirate of the '' country ''";
            MissionTitles[18] = "Cursed gravity !!";
            MissionTitles[19] = "Beat the record!";
            MissionTitles[20] = "Coming Soon!";
            MissionTitles[21] = "Coming Soon!";


            MissionDesc[0] = "Play 5 times";
            MissionDesc[1] = "Get a coin from the crate";
            MissionDesc[2] = "Use the item ''invincibility''";
            MissionDesc[3] = "Reach 1000 meters";
            MissionDesc[4] = "Find Weed in crate";
            MissionDesc[5] = "Find a bag in a crate";
            MissionDesc[6] = "Collect 300 coins in a game";
            MissionDesc[7] = "Put 20 times upside down the sheep when you're on the trunk, in a game";
            MissionDesc[8] = "Walk 2000 meters with weed";
            MissionDesc[9] = "Destroy 30 bombs";
            MissionDesc[10] = "Walk 200 meters upside down when you're on the trunk, in a game";
            MissionDesc[11] = "Wearing glasses X-ray in a game";
            MissionDesc[12] = "Buy all the life bar";
            MissionDesc[13] = "Find 5 bombs in the chest";
            MissionDesc[14] = "Reach 2000 coins in total";
            MissionDesc[15] = "Play a game with a pair of glasses or a hat";
            MissionDesc[16] = "Play 5 games with the accessory '' Cigarette Craft ''";
            MissionDesc[17] = "Play a game with the accessories ''Red Bandana '' and ''Orange Sunglasses''";
            MissionDesc[18] = "You fall from the trunk upside down";
            MissionDesc[19] = "Overcome your personal best!";
            MissionDesc[20] = "New missions await you in future updates!";
            MissionDesc[21] = "New missions await you in future updates!";

			// Only the scene named "NewMM" gets its UI components rewritten. In other scenes only
			// the static tables change, so the UI fields are touched only here.
			if(Application.loadedLevelName == "NewMM")
			{
				// FindChild searches direct children by name. flags[0] is the English flag in the
				// index order the other branches also follow.
				flagbtn.transform.FindChild("Image").GetComponent<Image>().sprite = flags[0];
				flagbtn.transform.FindChild("Text").GetComponent<Text>().text = "ENGLISH";

                // The settings panel is one multi-line string with the record appended, e.g. a
                // _HighScore of 1520 gives "Record: 1520m". The value is read at each language
                // change, so the text shows the score at that moment.
                Settings.text = "Settings \n\nMusic \n\nSfx \n\nGame Music \n\nLanguage\n\nRecord: " + SV._HighScore + "m";
                Exit.text = "Do you really want to quit?";
                MenuSections[0].text = "Missions";
                MenuSections[1].text = "More coins";
                BtnMission.text = "Missions";

				Video[0].text = "Watch the video to get coins!";
				Video[1].text = "Show";
				Video[2].text = "Remove advertising";
				
				UtilityNames[0].text = "Red Bandana";
				UtilityNames[1].text = "Cowboy Hat";
				UtilityNames[2].text = "Orange Sunglasses";
				UtilityNames[3].text = "Purple Sunglasses";
				UtilityNames[4].text = "X-Ray Glasses";
				UtilityNames[5].text = "Cigarette Craft";
				UtilityNames[6].text = "Pipa";
				UtilityNames[7].text = "Cigar";
				UtilityNames[8].text = "Azure Sunglasses";
				
				Descs[0].text = "Recover a life bar if used";
				Descs[1].text = "Slow down time and increases the jump";
				Descs[2].text = "Invincibility against all enemies";
				Descs[3].text = "Barra life, you can be hit several times";
				Descs[4].text = "Increases the duration of the grass";
				Descs[5].text = "Increases the duration dell'invincibility";
				Descs[6].text = "Find a box when you start a game";
				
				Descrizione_Utility.text = "Use them to look inside the crate";
				
				Voto[0].text = "Your opinion counts, Help us with a review";
				Voto[1].text = "judging!";
				Voto[2].text = "Not now";
				Voto[3].text = "Not show again";
				
				// Every buy label gets the same caption, Buttons[0], which was set just above in
				// this branch.
				for(int buyIndex = 0; buyIndex < BTNbuy.Length; buyIndex++)
				{
					BTNbuy[buyIndex].text = Buttons[0];
				}
				
				// Index i of the labels reads index i of Colors. With seven labels, "White"
				// through "Orange" land in array order.
				for(int colorIndex = 0; colorIndex < TxtColor.Length; colorIndex++)
				{
					TxtColor[colorIndex].text = Colors[colorIndex];
				}
				
				// Same index-for-index copy as the colors, bounded by StoreSections.Length. It
				// reads StSec, which this branch has just filled.
				for(int sectionIndex = 0; sectionIndex < StoreSections.Length; sectionIndex++)
				{
					StoreSections[sectionIndex].text = StSec[sectionIndex];
				}
				
				// These calls come after the static tables and labels are refreshed, so anything
				// they read from those tables sees the new language.
				SI.SCQ();
				CS.SCR();
				UButton.SCR();

                // The heading and the credits block are written on every language change, like the
                // other menu texts.
                StatsTXT[0].text = "Information";
                StatsTXT[1].text = "Devoloper:\n\nAlex Morgan\n\n\nAudio:";
			}
			
			
			// Outside the scene check, so the score prefixes are set in every scene that runs
			// Start.
			Ingame[0] = "Your score is: ";
			Ingame[1] = "New record! : ";
			Ingame[2] = "The record is: ";
		}
		else if (Lang == "Italian") 
		{
            // Italian branch. It fills the same slots as the English one, index for index.
            Popus[0] = "Hai raggiundo la quantità massima!";
            Popus[1] = "Non hai abbastanza monete!\n Vuoi altre monete?";
            Popus[2] = "Errore:\nNessuna connessione a internet.";
            Popus[3] = "Errore:\nImpossibile caricare il video.\nRiprova più tardi.";
			Popus [4] = "Hai ricevuto 400 monete";

			Buttons[0] = "Compra";
			Buttons[1] = "Applica";
			Buttons[2] = "Rimuovi";
			
			Colors[0] = "Bianco";
			Colors[1] = "Azzurro";
			Colors[2] = "Nero";
			Colors[3] = "Rosa";
			Colors[4] = "Verde";
			Colors[5] = "Viola";
			Colors[6] = "Arancione";
			
			StSec[0] = "Oggetti";
			StSec[1] = "Aggiornamenti";
			StSec[2] = "Colore lana";
			StSec[3] = "Compra monete";
			StSec[4] = "Monete gratis";
			StSec[5] = "Accessori";

            Level = "Livello ";
            T2S = "3              2              1                  Via!...";
            Pause = "Pausa!";

            MissionTitles[0] = "Benvenuto!";
            MissionTitles[1] = "Per un dollaro in più";
            MissionTitles[2] = "Sono il re del mondo!";
            MissionTitles[3] = "1 Kilometro";
            MissionTitles[4] = "Brutto vizio";
            MissionTitles[5] = "Soldi facili";
            MissionTitles[6] = "Raccolta fondi";
            MissionTitles[7] = "Mal di testa";
            MissionTitles[8] = "Strafatto";
            MissionTitles[9] = "Kamikaze";
            MissionTitles[10] = "Houston abbiamo un problema";
            MissionTitles[11] = "007";
            MissionTitles[12] = "La vita è bella";
            MissionTitles[13] = "Pacco bomba";
            MissionTitles[14] = "I risparmi di una vita";
            MissionTitles[15] = "Facciamo un po di shopping";
            MissionTitles[16] = "Smoke Weed Every Day!";
            MissionTitles[17] = "Pirata della ''campagna''";
            MissionTitles[18] = "Maledetta gravità!!";
            MissionTitles[19] = "Batti il record!";
            MissionTitles[20] = "In arrivo!";
            MissionTitles[21] = "In arrivo!";


            // Same 22 description slots as the English set, kept aligned with MissionTitles by
            // index.
            MissionDesc[0] = "Completa 5 parite";
            MissionDesc[1] = "Prendi una moneta da una cassa";
            MissionDesc[2] = "Usa l'oggetto ''Invincibilità''";
            MissionDesc[3] = "Raggiungi 1000 metri, in una partita";
            MissionDesc[4] = "Trova 5 volte l'erba nella cassa";
            MissionDesc[5] = "Trova una sacca in una cassa";
            MissionDesc[6] = "Raccogli 300 monete in una partita";
            MissionDesc[7] = "Metti 20 volte a testa in giù la pecora quando sei sul tronco, in una partita";
            MissionDesc[8] = "Percorri 2000 metri con l'erba";
            MissionDesc[9] = "Distruggi 30 bombe";
            MissionDesc[10] = "Percorri 200 metri a testa in giù quando sei sul tronco, in una partita";
            MissionDesc[11] = "Indossa gli occhiali a Raggi-X in una partita";
            MissionDesc[12] = "Compra tutta la barra vitale";
            MissionDesc[13] = "Trova 5 bombe nella cassa";
            MissionDesc[14] = "Raggiungi 2000 monete in totale";
            MissionDesc[15] = "Gioca una partita con un paio di occhiali o un cappello";
            MissionDesc[16] = "Gioca 5 partite con l'accessorio ''Sigaretta Artigianale''";
            MissionDesc[17] = "Gioca una partita con gli accessori ''Bandana Rossa'' e ''Occhiali Arancioni''";
            MissionDesc[18] = "Cadi dal tronco a testa in giù";
            MissionDesc[19] = "Supera il tuo record personale!";
            MissionDesc[20] = "Nuove missioni ti aspettano nei prossimi aggiornamenti!";
            MissionDesc[21] = "Nuove missioni ti aspettano nei prossimi aggiornamenti!";


			// Menu-only UI writes. This block mirrors the English one, with the Italian flag at
			// index 1.
			if(Application.loadedLevelName == "NewMM")
			{
				// flags[1] is the Italian flag, matching the cycle position used by SettingLang.
				flagbtn.transform.FindChild("Image").GetComponent<Image>().sprite = flags[1];
				flagbtn.transform.FindChild("Text").GetComponent<Text>().text = "ITALIANO";

                Settings.text = "Opzioni \n\nMusica \n\nSfx \n\nMusica Di Gioco \n\nLingua\n\nRecord: " + SV._HighScore + "m";
                Exit.text = "Vuoi Veramente Uscire?";
                MenuSections[0].text = "Missioni";
                MenuSections[1].text = "Più monete";
                BtnMission.text = "Missioni";

				Video[0].text = "Guarda il video per ottenere monete!";
				Video[1].text = "Mostra";
				Video[2].text = "Rimuovi Pubblicità";
				
				UtilityNames[0].text = "Bandana Rossa";
				UtilityNames[1].text = "Cappello da Cowboy";
				UtilityNames[2].text = "Occhiali Arancioni";
				UtilityNames[3].text = "Occhiali Viola";
				UtilityNames[4].text = "Occhiali a Raggi-X";
				UtilityNames[5].text = "Sigaretta Artigianale";
				UtilityNames[6].text = "Pipa";
				UtilityNames[7].text = "Sigaro";
				UtilityNames[8].text = "Occhiali Azzurri";
				
				Descrizione_Utility.text = "Usali per guardare dentro la cassa";
				
				Descs[0].text = "Recupera una barra vitale se usato";
				Descs[1].text = "Rallenta il tempo e aumenta il salto";
				Descs[2].text = "Invincibilità contro tutti i nemici";
				Descs[3].text = "Barra vitale, puoi essere colpito più volte";
				Descs[4].text = "Aumenta la durata dell'erba";
				Descs[5].text = "Aumenta la durata dell'invincibilità";
				Descs[6].text = "Trova una cassa quando inizi una partita";
				
				Voto[0].text = "Il tuo parere conta,aiutaci con una recensione";
				Voto[1].text = "Giudica!";
				Voto[2].text = "Non ora";
				Voto[3].text = "Non mostrare di nuovo";
				
				// Buy labels take this branch's Buttons[0], "Compra".
				for(int buyIndex = 0; buyIndex < BTNbuy.Length; buyIndex++)
				{
					BTNbuy[buyIndex].text = Buttons[0];
				}
				
				for(int colorIndex = 0; colorIndex < TxtColor.Length; colorIndex++)
				{
					TxtColor[colorIndex].text = Colors[colorIndex];
				}
				
				for(int sectionIndex = 0; sectionIndex < StoreSections.Length; sectionIndex++)
				{
					StoreSections[sectionIndex].text = StSec[sectionIndex];
				}
				
				// Called after the Italian tables are filled, in the same order as in the other
				// branches.
				SI.SCQ();
				CS.SCR();
				UButton.SCR();

                StatsTXT[0].text = "Informazioni";
                StatsTXT[1].text = "Sviluppatore:\n\nAlex Morgan\n\n\nAudio:";
			}
			
			// Score prefixes, set in every scene as in the English branch.
			Ingame[0] = "Hai Raggiunto: ";
			Ingame[1] = "Nuovo record! : ";
			Ingame[2] = "Il record è di: ";
		}
		else if (Lang == "Spanish") 
		{
            // Spanish branch, with the same slot layout as the others.
            Popus[0] = "Ha alcanzado el máximo!";
            Popus[1] = "No ha conseguido suficiente dinero \n Quieres más dinero!?";
            Popus[2] = "Error: \n Ninguno conexión a Internet.";
            Popus[3] = "Error: \n No subir el video \n Por favor, inténtelo de nuevo más tarde..";
			Popus [4] = "Usted ha recibido 400 monedas";

			Buttons[0] = "Comprar";
			Buttons[1] = "Aplicar";
			Buttons[2] = "Eliminar";
			
			Colors[0] = "Blanco";
			Colors[1] = "Azul";
			Colors[2] = "Negro";
			Colors[3] = "Rosa";
			Colors[4] = "Verde";
			Colors[5] = "Violeta";
			Colors[6] = "Naranja";
			
			StSec[0] = "Artículos";
			StSec[1] = "Actualizaciones";
			StSec[2] = "Lana de color";
			StSec[3] = "Comprar monedas";
			StSec[4] = "Dinero gratis";
			StSec[5] = "Accesorios";

            Level = "Nivel ";
            T2S = "3              2              1                  GO!...";
            Pause = "Pausa!";

            MissionTitles[0] = "Bienvenido!";
            MissionTitles[1] = "Para un dólar más";
            MissionTitles[2] = "Soy el rey del mundo!";
            MissionTitles[3] = "1 kilómetro";
            MissionTitles[4] = "Mal hábito";
            MissionTitles[5] = "Dinero fácil";
            MissionTitles[6] = "Recaudación de fondos";
            MissionTitles[7] = "Dolor de cabeza";
            MissionTitles[8] = "Drogado";
            MissionTitles[9] = "Kamikaze";
            MissionTitles[10] = "Houston tenemos un problema";
            MissionTitles[11] = "007";
            MissionTitles[12] = "La vida es bella";
            MissionTitles[13] = "Paquete bomba";
            MissionTitles[14] = "Los ahorros de la vida";
            MissionTitles[15] = "Hacemos un poco de compras";
            MissionTitles[16] = "Smoke Weed Every Day!";
            MissionTitles[17] = "Piratas' 'campaña'";
            MissionTitles[18] = "maldita gravedad!!";
            MissionTitles[19] = "Batir el récord!";
            MissionTitles[20] = "Incoming!";
            MissionTitles[21] = "Incoming!";

            MissionDesc[0] = "Complete 5 Parite";
            MissionDesc[1] = "Toma una moneda de una caja";
            MissionDesc[2] = "Usar el elemento ''invencible''";
            MissionDesc[3] = "Llegar a 1.000 metros, en un juego";
            MissionDesc[4] = "Find 5 veces la hierba en el pecho";
            MissionDesc[5] = "Buscar una bolsa en una caja";
            MissionDesc[6] = "Recoge 300 monedas en un juego";
            MissionDesc[7] = "Ponga 20 veces boca abajo las ovejas cuando estás en el tronco, en un juego";
            MissionDesc[8] = "Walk 2000 metros con la hierba";
            MissionDesc[9] = "Destruye 30 bombas";
            MissionDesc[10] = "Caminar 200 metros al revés cuando se está en el tronco, en un juego";
            MissionDesc[11] = "Lleva gafas de Rayos-X en un juego";
            MissionDesc[12] = "Comprar toda la barra de vida";
            MissionDesc[13] = "Find 5 bombas en efectivo";
            MissionDesc[14] = "Llegar a 2000 monedas en total";
            MissionDesc[15] = "Juega a un juego con un par de gafas o un sombrero";
            MissionDesc[16] = "Juega 5 partidos con el accesorio '' Cigarette Artisan ''";
            MissionDesc[17] = "Juega a un juego con los accesorios '' Red Bandana '' y '' Gafas de Orange ''";
            MissionDesc[18] = "Me caigo del tronco al revés";
            MissionDesc[19] = "Superar su mejor marca personal!";
            MissionDesc[20] = "Nuevas misiones te esperan en las próximas actualizaciones!";
            MissionDesc[21] = "Nuevas misiones te esperan en las próximas actualizaciones!";


			// Menu-only UI writes, with the Spanish flag at index 2.
			if(Application.loadedLevelName == "NewMM")
			{
				// flags[2] corresponds to Spanish in the cycle order.
				flagbtn.transform.FindChild("Image").GetComponent<Image>().sprite = flags[2];
				flagbtn.transform.FindChild("Text").GetComponent<Text>().text = "ESPAÑOL";

                Settings.text = "Opciones \n\nMúsica \n\nSfx \n\nMúsica Del Juego \n\nLengua\n\nRécord: " + SV._HighScore + "m";
                Exit.text = "Está Seguro Desea Salir?";
                MenuSections[0].text = "Misiones";
                MenuSections[1].text = "Más monedas";
                BtnMission.text = "Misiones";

				Video[0].text = "Vea el vídeo para conseguir monedas!";
				Video[1].text = "Ver";
				Video[2].text = "Retire Publicidad";
				
				UtilityNames[0].text = "Red Bandana";
				UtilityNames[1].text = "Sombrero de Vaquero";
				UtilityNames[2].text = "Gafas de Orange";
				UtilityNames[3].text = "Gafas Violeta";
				UtilityNames[4].text = "Gafas de Rayos-X";
				UtilityNames[5].text = "Artesanías de Cigarrillos";
				UtilityNames[6].text = "Pipa";
				UtilityNames[7].text = "Cigarro";
				UtilityNames[8].text = "Gafas Azules";
				
				Descrizione_Utility.text = "Úsalos para observar el interior del pecho";
				
				Descs[0].text = "Recuperar una barra de vida si se utiliza";
				Descs[1].text = "Ralentizar el tiempo y aumenta el salto";
				Descs[2].text = "Invencibilidad contra todos los enemigos";
				Descs[3].text = "La vida de barras, puede ser golpeado varias veces";
				Descs[4].text = "Aumenta la duración de la hierba";
				Descs[5].text = "Aumenta la duración de invencibilidad";
				Descs[6].text = "Busque una caja cuando se inicia un juego";
				
				Voto[0].text = "Su opinión cuenta, Ayúdanos con una revisión";
				Voto[1].text = "Revisión!";
				Voto[2].text = "No ahora";
				Voto[3].text = "No mostrar de nuevo";
				
				// Buy labels take "Comprar", written to Buttons[0] at the start of this branch.
				for(int buyIndex = 0; buyIndex < BTNbuy.Length; buyIndex++)
				{
					BTNbuy[buyIndex].text = Buttons[0];
				}
				
				for(int colorIndex = 0; colorIndex < TxtColor.Length; colorIndex++)
				{
					TxtColor[colorIndex].text = Colors[colorIndex];
				}
				
				for(int sectionIndex = 0; sectionIndex < StoreSections.Length; sectionIndex++)
				{
					StoreSections[sectionIndex].text = StSec[sectionIndex];
				}
				
				// Same call order as in the other branches, after the tables and labels are
				// refreshed.
				SI.SCQ();
				CS.SCR();
				UButton.SCR();

                StatsTXT[0].text = "Información";
                StatsTXT[1].text = "Developer:\n\nAlex Morgan\n\n\nAudio:";
			}
			
			// Score prefixes for Spanish, assigned regardless of scene.
			Ingame[0] = "Usted Alcanzado: ";
			Ingame[1] = "Nuevo récord! : ";
			Ingame[2] = "El récord está: ";
		}
		else if (Lang == "Portuguese") 
		{
            // Portuguese branch. The popup, button, color and section tables are written with
            // exactly the strings the Spanish branch uses.
            Popus[0] = "Ha alcanzado el máximo!";
            Popus[1] = "No ha conseguido suficiente dinero \n Quieres más dinero!?";
            Popus[2] = "Error: \n Ninguno conexión a Internet.";
            Popus[3] = "Error: \n No subir el video \n Por favor, inténtelo de nuevo más tarde..";
			Popus [4] = "Usted ha recibido 400 monedas";

			Buttons[0] = "Comprar";
			Buttons[1] = "Aplicar";
			Buttons[2] = "Eliminar";
			
			Colors[0] = "Blanco";
			Colors[1] = "Azul";
			Colors[2] = "Negro";
			Colors[3] = "Rosa";
			Colors[4] = "Verde";
			Colors[5] = "Violeta";
			Colors[6] = "Naranja";
			
			StSec[0] = "Artículos";
			StSec[1] = "Actualizaciones";
			StSec[2] = "Lana de color";
			StSec[3] = "Comprar monedas";
			StSec[4] = "Dinero gratis";
			StSec[5] = "Accesorios";

            Level = "Nivel ";
            T2S = "3              2              1                  GO!...";
            Pause = "Pausa!";

            // Portuguese mission titles, aligned index for index with the descriptions that
            // follow.
            MissionTitles[0] = "Bem-vindo!";
            MissionTitles[1] = "Para um dólar mais";
            MissionTitles[2] = "Eu sou o rei do mundo!";
            MissionTitles[3] = "1 Quilometro";
            MissionTitles[4] = "Bad habit";
            MissionTitles[5] = "Dinheiro fácil";
            MissionTitles[6] = "Fundraising";
            MissionTitles[7] = "Dor de cabeça";
            MissionTitles[8] = "Hopped";
            MissionTitles[9] = "Kamikaze";
            MissionTitles[10] = "Houston, temos um problema";
            MissionTitles[11] = "007";
            MissionTitles[12] = "A vida é bela";
            MissionTitles[13] = "Parcel bomb";
            MissionTitles[14] = "As economias da vida";
            MissionTitles[15] = "Nós fazemos um pouco de compras";
            MissionTitles[16] = "Smoke Weed Every Day!";
            MissionTitles[17] = "Piratas' 'campanha' '";
            MissionTitles[18] = "Gravidade cursed !!";
            MissionTitles[19] = "Bater o recorde!";
            MissionTitles[20] = "Incoming!";
            MissionTitles[21] = "Incoming!";

            MissionDesc[0] = "Complete 5 Parite";
            MissionDesc[1] = "Tome uma moeda de uma caixa";
            MissionDesc[2] = "Use o item '' Invincible ''";
            MissionDesc[3] = "Chegar a 1.000 metros, em um jogo";
            MissionDesc[4] = "Find 5 vezes o grama no peito";
            MissionDesc[5] = "Encontrar um saco em uma caixa";
            MissionDesc[6] = "Coletar 300 moedas em um jogo";
            MissionDesc[7] = "Coloque 20 vezes de cabeça para baixo as ovelhas quando você está no tronco, em um jogo";
            MissionDesc[8] = "Caminhada 2000 metros com grama";
            MissionDesc[9] = "Destrua 30 bombas";
            MissionDesc[10] = "Caminhe 200 metros de cabeça para baixo quando você está no tronco, em um jogo";
            MissionDesc[11] = "Ele usa óculos X-Ray em um jogo";
            MissionDesc[12] = "Compre tudo o barra de vida";
            MissionDesc[13] = "Encontre 5 bombas em dinheiro";
            MissionDesc[14] = "Reach 2000 moedas no total";
            MissionDesc[15] = "Jogue um jogo com um par de óculos ou um chapéu";
            MissionDesc[16] = "Jogue 5 jogos com o acessório '' Artesanato Cigarro ''";
            MissionDesc[17] = "Jogue um jogo com os acessòrios '' Bandana Red '' e '' Vidros Alaranjados ''";
            MissionDesc[18] = "Queda do tronco de cabeça para baixo";
            MissionDesc[19] = "Superar o seu recorde pessoal!";
            MissionDesc[20] = "Novas missões esperando por você em futuras atualizações!";
            MissionDesc[21] = "Novas missões esperando por você em futuras atualizações!";


			// Menu-only UI writes, with the Portuguese flag at index 3.
			if(Application.loadedLevelName == "NewMM")
			{
				// flags[3] corresponds to Portuguese, the fourth step of the cycle.
				flagbtn.transform.FindChild("Image").GetComponent<Image>().sprite = flags[3];
				flagbtn.transform.FindChild("Text").GetComponent<Text>().text = "PORTUGUÊS";

                Settings.text = "Opções \n\nMúsica \n\nSfx \n\nMúsica Do Jogo \n\nLíngua\n\nRecord: " + SV._HighScore + "m";
                Exit.text = "Quer Realmente Sair?";
                MenuSections[0].text = "Missions";
                MenuSections[1].text = "Mais Monedas";
                BtnMission.text = "Missions";

				Video[0].text = "Assista ao vídeo para obter moedas!";
				Video[1].text = "Show";
				Video[2].text = "Remover Publicidade";
				
				UtilityNames[0].text = "Red Bandana";
				UtilityNames[1].text = "Chapéu de Cowboy";
				UtilityNames[2].text = "Vidros Alaranjados";
				UtilityNames[3].text = "Vidros Violeta";
				UtilityNames[4].text = "Vidros X-Ray";
				UtilityNames[5].text = "Artesanato Cigarro";
				UtilityNames[6].text = "Cachimbo";
				UtilityNames[7].text = "Charuto";
				UtilityNames[8].text = "Vidros Azul";
				
				Descrizione_Utility.text = "Use-os para olhar para o caso";
				
				Descs[0].text = "Recuperar um bar vida se usado";
				Descs[1].text = "Slow down tempo e aumenta o salto";
				Descs[2].text = "Invencibilidade contra todos os inimigos";
				Descs[3].text = "Barra de vida, você pode ser atingido várias vezes";
				Descs[4].text = "Aumentar a duração do 'grama";
				Descs[5].text = "Aumenta a duração de invencibilidade";
				Descs[6].text = "Encontre uma caixa quando você iniciar um jogo";
				
				Voto[0].text = "A sua opinião conta, Ajude-nos com uma revisão";
				Voto[1].text = "comentário!";
				Voto[2].text = "Não agora";
				Voto[3].text = "Não mostrar novamente";
				
				// Buy labels take Buttons[0], which this branch sets to "Comprar".
				for(int buyIndex = 0; buyIndex < BTNbuy.Length; buyIndex++)
				{
					BTNbuy[buyIndex].text = Buttons[0];
				}
				
				for(int colorIndex = 0; colorIndex < TxtColor.Length; colorIndex++)
				{
					TxtColor[colorIndex].text = Colors[colorIndex];
				}
				
				for(int sectionIndex = 0; sectionIndex < StoreSections.Length; sectionIndex++)
				{
					StoreSections[sectionIndex].text = StSec[sectionIndex];
				}
				
				// Same call order as in the other branches, after the tables and labels are
				// refreshed.
				SI.SCQ();
				CS.SCR();
				UButton.SCR();

                StatsTXT[0].text = "Informação";
                StatsTXT[1].text = "Desenvolvedor:\n\nAlex Morgan\n\n\nAudio:";
			}
			
			// Score prefixes for Portuguese, set in every scene.
			Ingame[0] = "Você Atingido: ";
			Ingame[1] = "New Record! : ";
			Ingame[2] = "O Recorde é: ";
		}
        else if (Lang == "Russo")
        {
            // Branch for the key "Russo", the last language in the cycle. It writes the same slots
            // as the other branches.
            Popus[0] = "Вы достигли максимального!";
            Popus[1] = "У вас нет достаточно монет!\n Вы хотите другие монеты?";
            Popus[2] = "Oшибка:\nникто подключения к Интернету.";
            Popus[3] = "Oшибка:\nНе удалось загрузить видео.\nПожалуйста, повторите попытку позже.";
            Popus[4] = "Hai ricevuto 400 monete";

            Buttons[0] = "kупить";
            Buttons[1] = "применять";
            Buttons[2] = "удалять";

            Colors[0] = "белый";
            Colors[1] = "синий";
            Colors[2] = "черный";
            Colors[3] = "пинк";
            Colors[4] = "зеленый";
            Colors[5] = "фиолетовый";
            Colors[6] = "оранжевый";

            StSec[0] = "объекты";
            StSec[1] = "обновления";
            StSec[2] = "шерсть цвет";
            StSec[3] = "купить монеты";
            StSec[4] = "бесплатные монеты";
            StSec[5] = "аксессуары";

            Level = "уровень ";
            T2S = "3              2              1                  ваи!...";
            Pause = "пауза!";
            
            // Titles and descriptions keep the shared 22-slot layout, with the last two slots
            // again holding placeholder text.
            MissionTitles[0] = "добро пожаловать!";
            MissionTitles[1] = "За один доллар B более";
            MissionTitles[2] = "Я король мира!";
            MissionTitles[3] = "1 километр";
            MissionTitles[4] = "плохая привычка плохой";
            MissionTitles[5] = "шальные деньги";
            MissionTitles[6] = "по сбору средств";
            MissionTitles[7] = "Головная боль";
            MissionTitles[8] = "камнями побивали";
            MissionTitles[9] = "камикадзе";
            MissionTitles[10] = "Хьюстон у нас есть проблемы";
            MissionTitles[11] = "007";
            MissionTitles[12] = "Жизнь прекрасна";
            MissionTitles[13] = "бандероль бомба";
            MissionTitles[14] = "экономия";
            MissionTitles[15] = "Давайте сделаем некоторые расходы";
            MissionTitles[16] = "Smoke Weed Every Day!";
            MissionTitles[17] = "пират делла ''кампания''";
            MissionTitles[18] = "блин сила тяжести!!";
            MissionTitles[19] = "Побить рекорд!";
            MissionTitles[20] = "входящий!";
            MissionTitles[21] = "входящий!";

            MissionDesc[0] = "Полные 5 матчей";
            MissionDesc[1] = "взять монету,в коробке";
            MissionDesc[2] = "Используйте объект ''непобедимость''";
            MissionDesc[3] = "достичь 1000 метры";
            MissionDesc[4] = "Найти 5 раз траву, в коробке";
            MissionDesc[5] = "найти мешочек с монетах, в коробке";
            MissionDesc[6] = "собирать 300 монет в одной игре";
            MissionDesc[7] = "Помещенный в 20 раз с ног на голову овец, когда вы на туловище";
            MissionDesc[8] = "пробег 2000m с травой";
            MissionDesc[9] = "Уничтожьте 30 бомб";
            MissionDesc[10] = "пробег 200m с ног на голову, когда вы находитесь на туловище";
            MissionDesc[11] = "Ношение очки X-Ray";
            MissionDesc[12] = "купить вся жизнь бар";
            MissionDesc[13] = "Найдите 5 бомб, в коробке";
            MissionDesc[14] = "зарабатывает 2000 монеты в общей сложности";
            MissionDesc[15] = "Играть в игру с парой очков или шляпы";
            MissionDesc[16] = "Играть 5 с аксессуаром ''сигарета''";
            MissionDesc[17] = "Играть с аксессуаром ''красный бандана'' и ''Оранжевые очки''";
            MissionDesc[18] = "Падение туловища, головой вниз";
            MissionDesc[19] = "превышает, свой собственный рекорд!";
            MissionDesc[20] = "Новые миссии ждут вас в будущих обновлениях!";
            MissionDesc[21] = "Новые миссии ждут вас в будущих обновлениях!";

            // Menu-only UI writes for this language, with the flag at index 4.
            if (Application.loadedLevelName == "NewMM")
            {
                // flags[4] is the last sprite the class reads, so the flags array must hold at
                // least five sprites.
                flagbtn.transform.FindChild("Image").GetComponent<Image>().sprite = flags[4];
                flagbtn.transform.FindChild("Text").GetComponent<Text>().text = "RUSSO";

                Settings.text = "опции \n\nмузыка \n\nSfx \n\nВоспроизведение музыки \n\nязык\n\nзапись: " + SV._HighScore + "m";
                Exit.text = "Хотите что бросить?";
                MenuSections[0].text = "миссий";
                MenuSections[1].text = "больше средств";
                BtnMission.text = "миссий";

                Video[0].text = "Guarda il video per ottenere monete!";
                Video[1].text = "Mostra";
                Video[2].text = "Rimuovi Pubblicità";

                UtilityNames[0].text = "красный бандана";
                UtilityNames[1].text = "Cowboy Hat";
                UtilityNames[2].text = "Оранжевые очки";
                UtilityNames[3].text = "Фиолетовые очки";
                UtilityNames[4].text = "X-Ray очки";
                UtilityNames[5].text = "сигарета";
                UtilityNames[6].text = "свою трубку";
                UtilityNames[7].text = "сигара";
                UtilityNames[8].text = "Голубые очки";

                Descrizione_Utility.text = "Используйте их, чтобы заглянуть внутрь,в коробке";

                Descs[0].text = "Извлекает заданное бар жизни, если используется";
                Descs[1].text = "Замедление времени и увеличивает прыжок";
                Descs[2].text = "Непобедимость против всех врагов";
                Descs[3].text = "жизнь бар, Здесь можно быть поражены в несколько раз";
                Descs[4].text = "Увеличивает длительность травы";
                Descs[5].text = "Увеличивает продолжительность непобедимости";
                Descs[6].text = "Найдите коробкакогда вы начнете игру";

                Voto[0].text = "Ваше мнение важно, помочь нам с обзором";
                Voto[1].text = "обзора!";
                Voto[2].text = "не сейчас";
                Voto[3].text = "Не показывать снова";

                // Buy labels take this branch's Buttons[0].
                for (int buyIndex = 0; buyIndex < BTNbuy.Length; buyIndex++)
                {
                    BTNbuy[buyIndex].text = Buttons[0];
                }

                for (int colorIndex = 0; colorIndex < TxtColor.Length; colorIndex++)
                {
                    TxtColor[colorIndex].text = Colors[colorIndex];
                }

                for (int sectionIndex = 0; sectionIndex < StoreSections.Length; sectionIndex++)
                {
                    StoreSections[sectionIndex].text = StSec[sectionIndex];
                }

                // Same call order as in the other branches, after the tables and labels are
                // refreshed.
                SI.SCQ();
                CS.SCR();
                UButton.SCR();

                StatsTXT[0].text = "информации";
                StatsTXT[1].text = "разработчик:\n\nAlex Morgan\n\n\nаудио:";
            }

            // Score prefixes for this language, assigned regardless of scene, like the other four
            // branches.
            Ingame[0] = "достиг: ";
            Ingame[1] = "новый рекорд! : ";
            Ingame[2] = "запись является: ";
        }
	}

    /// <summary>
    /// Advances Lang one step around the cycle. Each step then saves it, refreshes all texts and
    /// schedules "Info" on the MissionManager. For example, with Lang set to "Portuguese", one call
    /// sets "Russo" and saves it, and in the menu scene the flag shows flags[4]. Any unmatched key
    /// leaves everything unchanged.
    /// </summary>
    public void SettingLang()
	{
		if (Lang == "English") 
		{
			// Lang is changed before SV._Lang is written, so the saved value and the static value
			// agree.
			Lang = "Italian";
			
			SV._Lang = Lang;
			// Persisting before ChangeLanguage means a failure during the text refresh still
			// leaves the new language saved for the next scene load.
			SV.Save();
			
			// Rebuilds every table and, in the menu scene, every label, from the new Lang value.
			ChangeLanguage();
            // MonoBehaviour.Invoke calls the named method on MM after the given delay, here zero
            // seconds, once the tables hold the new language.
            MM.Invoke("Info", 0);
		}
		else if (Lang == "Italian") 
		{
			Lang = "Spanish";
			
			SV._Lang = Lang;
			SV.Save();
			
			ChangeLanguage();
			MM.Invoke("Info",0);
		}
		else if (Lang == "Spanish") 
		{
			Lang = "Portuguese";
			
			SV._Lang = Lang;
			SV.Save();
			
			ChangeLanguage();
			MM.Invoke("Info",0);
		}
		else if (Lang == "Portuguese") 
		{
			Lang = "Russo";
			
			SV._Lang = Lang;
			SV.Save();
			
			ChangeLanguage();
			MM.Invoke("Info",0);
		}
        else if (Lang == "Russo")
        {
            // The last language wraps back to English, which closes the five-step cycle.
            Lang = "English";

            SV._Lang = Lang;
            SV.Save();

            ChangeLanguage();
            // Same refresh and scheduling as in the other four steps.
            MM.Invoke("Info", 0);
        }
	}
}
