using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Builds a 6x6 board from a text resource and awards stars when the puzzle is solved. Init must
/// run before TekenBlokjes, which needs levelmap allocated.
/// </summary>
public class GameManagerCohesion : MonoBehaviour {
	
	//variabelen voor instantieren figuurtjes (prefabs)
	public GameObject blokje2h;  
	public GameObject blokje3h;
	public GameObject blokje2v;
	public GameObject blokje3v;
	public GameObject roodblokje;
	GameObject clone;
	
	// uiterlijke vormgeving bord
	public GameObject plaat;
	public GameObject bordje;
    public GameObject ster1;
    public GameObject ster2;
    public GameObject ster3; 
    public tk2dTextMesh EindText;
	
	int aantalmoves;
	int minimummoves;
	int teller;
	List <GameObject> blokjeslijst = new List<GameObject> ();
	bool opgelost;
	
		
	//variabele voor invoer met de muis.
	Vector3 pos;
	Ray ray;
	RaycastHit hit;
	
	//variabelen voor uitlezen koppen uit de tekstfile
	string puzzelstring;
	int index;					//index op positie op string
	
	/// <summary>
	/// Marks an empty cell. Block IDs start at 1, so 0 never names a block.
	/// </summary>
	const int leeg = 0x000000;

	int level;
	int puzzelnummer;
    int[] sterren_easy;
    int[] sterren_medium;
    int[] sterren_hard;
    int[] sterren_expert;
		
	//Instances of the levelmap
	int mapbreedte = 6;
	int[,] levelmap;
			
	void Start () {
		
		

	}
	
	void Update () {
	}
			
	void Init (){
		
		sterren_easy    = PlayerPrefsX.GetIntArray("sterren_easy", 0,500);		
        sterren_medium  = PlayerPrefsX.GetIntArray("sterren_medium", 0,500);	
        sterren_hard    = PlayerPrefsX.GetIntArray("sterren_hard", 0,500);			
        sterren_expert  = PlayerPrefsX.GetIntArray("sterren_expert", 0,500);	
		levelmap = new int[mapbreedte, mapbreedte];
		
	}	
	
	void TekenBlokjes(){				//tekent de blokjes in de scene
		
        Debug.Log (1223456);
		float hoogte = 6f ;				//z-positie op het bord
					
		int x, y;
		Quaternion rotation = Quaternion.Euler (90f, 0f, 0f);
		puzzelnummer = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("puzzelnummer").Value;

		level = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("level").Value;
		
		// Remembers the puzzle being played for each difficulty, so the selection screen opens on
		// its page.
		if (level == 0){
        PlayerPrefs.SetInt("pointereasy",puzzelnummer);
		}
		if (level == 1){
        PlayerPrefs.SetInt("pointermedium",puzzelnummer);
		}
		if (level == 2) {
        PlayerPrefs.SetInt("pointerhard",puzzelnummer);
		}
		if (level == 3) {
        PlayerPrefs.SetInt("pointerexpert",puzzelnummer);
		}
		
		
		//clean up for previous map.
		foreach (GameObject blokje in blokjeslijst){
			Destroy(blokje);
		}
		blokjeslijst.Clear();
		
		//clean up for new map
		for (y = 0; y < mapbreedte; ++y) {
			for (x = 0; x < mapbreedte; ++x) {
				levelmap[x, y] = leeg;
			}
		}
		
		//fill this map up
		OntleedPuzzel();		//eerst lijst met getallen van de tekstfile overzetten in de lijst LEVELMAP
      
		
		int orientatie = 0;
		bool horizontaal = false;
		// teller is also the parse cursor used by OntleedPuzzel, so it is reset for counting
		// blocks only after parsing.
		teller = 0;				// teller voor hoeveelheid blokjes
		// Holds the IDs of blocks already placed; its zero entries match empty cells. A puzzle
		// with more than 15 blocks overflows this array.
		int[] opgebouwd = new int[15]; //hierin stoppen we het ID van de blokjes die al eerder zijn getekend
		
		for (int i = 0; i < 15; ++i) {
		opgebouwd[i] = 0;
		}
		
		// The row-major scan meets each block first at its top-left cell, so only the cells to the
		// right and below are checked.
		for (y = 0; y < mapbreedte; ++y) {
			for (x = 0; x < mapbreedte; ++x) {
					
				int ID = levelmap[x, y];			// de getallen van initiele het juiste nummer uit de lijst met codes vissen.
				
				bool klaar = false;
				
				for (int i = 0; i < 15; i++) {
					if (ID == opgebouwd[i]) {
						klaar = true;
					}
				}
				
				if ((ID != leeg) && !klaar) {							// als er nog een tegeltje kan.
					
					// x <= 4 and x <= 3 keep x + 1 and x + 2 inside the 6-wide map; the y checks
					// below do the same for rows.
					if (x <= 4 && levelmap[x + 1, y] == ID) {					// blokje horizontaal kan
						
						horizontaal = true;
						orientatie = 2;
						
						if ((x <= 3) && levelmap [x + 2, y] == ID) {
						orientatie = 3;	
						}
						
					}
							
					if (y <= 4 && levelmap[x, y + 1] == ID) {				// blokje verticaal kan
						
						horizontaal = false;
						orientatie = 2;
					  
						if ((y <= 3) && levelmap [x, y + 2] == ID) {	
						orientatie = 3;
						}
					}
						
					if (horizontaal == true){
							if (ID == 99) {
		    					// Cell (x, y) has its centre at (x - 2.5, 2.5 - y), and a two-cell
		    					// horizontal block is centred half a cell to the right, e.g. at x
		    					// = 0 it sits at -2. ID 99 is the red block and uses this two-cell
		    					// offset.
		    					clone = Instantiate (roodblokje, new Vector3 (x * 1 - 2f, hoogte, y * -1 + 2.5f), rotation) as GameObject;
		    				}
		    				else{
								if (orientatie == 2) { 
									clone = Instantiate (blokje2h, new Vector3 (x * 1 - 2f , hoogte, y * -1 + 2.5f), rotation) as GameObject;
								}
									if (orientatie == 3) {
									clone = Instantiate (blokje3h, new Vector3 (x * 1 - 1.5f, hoogte, y * -1 + 2.5f), rotation) as GameObject;
								}
							}
					}
					else {
								if (orientatie == 2) {
									clone = Instantiate (blokje2v, new Vector3 (x * 1 -2.5f, hoogte, y * -1 + 2f), rotation) as GameObject;
								}
									if (orientatie == 3) {
									clone = Instantiate (blokje3v, new Vector3 (x * 1 -2.5f, hoogte, y * -1 + 1.5f), rotation) as GameObject;
								}	
						}
					
					blokjeslijst.Add(clone);					//voeg blokje toe
					opgebouwd[teller] = ID;
					teller ++;
				}
			}
		}
		
	}
	
	void PuzzelOpgelost(){  //speelt hoeveelheid sterren af en zet de sterren in het spel

        aantalmoves = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("aantalmoves").Value ;
        int oldsterren = 0;
        int beloning= 1;
        string einde = "WELL DONE";
        ster1.SetActive(true);
        ster2.SetActive(false);
        ster3.SetActive(false);
      
        // With a minimum of 8 moves, up to 10 moves earns two stars, and three stars need exactly
        // 8.
        if (aantalmoves <=  minimummoves * 1.25)
        {
            beloning= 2;
            einde = "VERY NICE!";
            ster2.SetActive(true);
        }

        if (aantalmoves == minimummoves){
            beloning= 3;
            einde = "PERFECT!";
            ster3.SetActive(true);
        }

        EindText.text = einde;
        EindText.Commit();
        
        Debug.Log ("oldsterren " + oldsterren);    
        Debug.Log ("sterren " + beloning);       

        // Only a better result is saved, so replaying never lowers the stored stars.
        if (level == 0)
        {
		oldsterren = sterren_easy [puzzelnummer];
			if (beloning > oldsterren) {
                sterren_easy[puzzelnummer] = beloning;
                PlayerPrefsX.SetIntArray("sterren_easy", sterren_easy);				
			}
		}
		if (level == 1)
        {
		oldsterren = sterren_medium [puzzelnummer];
			if (beloning > oldsterren) {
                sterren_medium[puzzelnummer] = beloning;
                PlayerPrefsX.SetIntArray("sterren_medium", sterren_medium);				
			}
		}
		if (level == 2)
        {
		oldsterren = sterren_hard [puzzelnummer];
			if (beloning > oldsterren) {
                sterren_hard[puzzelnummer] = beloning;
                PlayerPrefsX.SetIntArray("sterren_hard", sterren_hard);				
			}
		}		
		if (level == 3)
        {
		oldsterren = sterren_expert [puzzelnummer];
			if (beloning > oldsterren) {
                sterren_expert[puzzelnummer] = beloning;
                PlayerPrefsX.SetIntArray("sterren_expert", sterren_expert);				
			}
		}		
	}

	void OntleedPuzzel() {
		//ontleedt de opdrachtstring om op de juiste plek de juiste objecten te plaatsen.
		TextAsset textAssettekst = Resources.Load("unblock/puzzles3") as TextAsset;
		puzzelstring = textAssettekst.text;
		teller = 0;  //initialiseer teller op begin
		int eigenschappen = 1;
      
		// Each puzzle spans two code-13 characters and each difficulty holds 500 puzzles, so level
		// 1, puzzle 3 skips 1000 + 6 of them.
		ZetIndex(level * 500 * 2 + puzzelnummer * 2  ,13);  //positioneer pointer op juiste puzzel
        Debug.Log ("pzl nr " + puzzelnummer);
		
		// The first number of a puzzle is its minimum move count.
		minimummoves = GetGetal(puzzelstring);
        
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("minimummoves").Value = minimummoves;

		char code;  //2-byte character die het einde van de levelstring aangeeft.
		do {
			
			//beschrijving van dit blokje
			int locx = GetGetal(puzzelstring);
			int locy = GetGetal(puzzelstring);
			int orientatie = GetGetal(puzzelstring);
			int rood = GetGetal(puzzelstring);
			int aantal = GetGetal(puzzelstring);

				// Once the red flag is set the ID jumps to 99, and later blocks continue from 100.
				if (rood == 1){ eigenschappen = 99;}
				
				if (orientatie == 1){ //horizontaal blokje
				
					for (int l=0;l<aantal; l++){
					levelmap[(locx + l),locy]= eigenschappen;
					}
				}
				
				if (orientatie == 0){  //verticaal blokje
				
					for (int l=0;l<aantal; l++){
					levelmap[locx, (locy + l)]= eigenschappen;
					}	
				}
			
			
			// GetGetal leaves the cursor on the character after the last digit, and a code 13 one
			// place past that ends the puzzle.
			code = puzzelstring[teller + 1];
			eigenschappen ++;
			
		} while (code != 13);
	}
	
	 /// <summary>
	 /// Reads the next unsigned decimal number from teller, skipping any non-digits, and leaves
	 /// teller on the first character after it. Running out of digits, or a string that ends on a
	 /// digit, throws.
	 /// </summary>
	 int GetGetal(string str){
		char headbyte;
		string tussen = string.Empty;

		do {
			headbyte = str[teller];
			teller ++;
		} while (headbyte < 0x30 || headbyte > 0x39);
		
		teller -- ;
		
		do {
			tussen += headbyte;	
			teller ++;
			headbyte = str[teller];
		} while (headbyte >= 0x30 && headbyte <= 0x39);
		
	return int.Parse(tussen);
			
	}
	
	/// <summary>
	/// Moves teller just past the aantal-th occurrence of ask2code, counted from its current
	/// position; 0 leaves it where it is.
	/// </summary>
	void ZetIndex(int aantal, int ask2code){   //ask2code is het getal in de karakterset wat ASK2 is (2-bytes character wat nieuw level aangeeft)
		char test = puzzelstring[0];  //initiele positie

		for (int i = 0; i < aantal; i++) {
			do {
				test = puzzelstring[teller];
				teller ++;					//pointer positie
			} while (test != ask2code); //stap DA2code
		}
	}
}
