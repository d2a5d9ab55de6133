/*
 * Builds a 7-row by 8-column grid of 56 tile clones for choosing a puzzle, then fills it with the
 * page of puzzles that holds the saved position for the current difficulty. Start reads the level
 * from a PlayMaker global, creates the tiles and loads the four star arrays. It then rounds the
 * saved pointer down to a page start, publishes that start as the global "beginnummertegeltje",
 * and hands it to UpdateTegeltjes. UpdateTegeltjes numbers the tiles in creation order and picks
 * each tile's icon material from the stars earned.
 */
using UnityEngine;
using System.Collections.Generic;


public class CohesionSelectPuzzleManager : MonoBehaviour {
	public GameObject tegeltje;
    public Material icoon0;
    public Material icoon1;
    public Material icoon2;
    public Material icoon3;
    
	/// <summary>
	/// Tiles in creation order, row by row; UpdateTegeltjes relies on this order to give
	/// consecutive puzzle numbers left to right, top to bottom.
	/// </summary>
	List <GameObject> tegeltjeslijst = new List<GameObject> ();
	GameObject clone;
    int level;
	int aantaltegeltjes;
    int[] sterren_easy;
    int[] sterren_medium;
    int[] sterren_hard;
    int[] sterren_expert;
	
	
	void Start () 
	{
		
	    level = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("level").Value ;
        Vector3 pos = new Vector3();
		// Rows step down in z from 3.5 to -2.5 and columns step across x from -3.5 to 3.5, so the
		// grid is centred on the origin at height 2.5.
		for (int y = 0; y < 7; y++) 
			for (int x = 0; x < 8; x++) {
				pos.x = -3.5f + x;
				pos.y = 2.5f; 
				pos.z = 3.5f - y;
				clone = Instantiate(tegeltje, pos , tegeltje.transform.rotation) as GameObject;
				
				clone.name= aantaltegeltjes.ToString();	
				tegeltjeslijst.Add(clone);
				aantaltegeltjes++;
				
			}
		
		// Each array holds 500 entries, one per puzzle, defaulting to 0; a value of 0 to 3 is the
		// number of stars earned for that puzzle.
		sterren_easy    = PlayerPrefsX.GetIntArray("sterren_easy", 0,500);		
        sterren_medium  = PlayerPrefsX.GetIntArray("sterren_medium", 0,500);	
        sterren_hard    = PlayerPrefsX.GetIntArray("sterren_hard", 0,500);			
        sterren_expert  = PlayerPrefsX.GetIntArray("sterren_expert", 0,500);			
        
        int beginvanwaarafmoetbeginnen= 0;
        
        if (level == 0 ){
            beginvanwaarafmoetbeginnen =PlayerPrefs.GetInt("pointereasy");
        }
        if (level == 1 ){
            beginvanwaarafmoetbeginnen =PlayerPrefs.GetInt("pointermedium");
        }
        if (level == 2){
            beginvanwaarafmoetbeginnen =PlayerPrefs.GetInt("pointerhard");
        }
        if (level == 3) {
            beginvanwaarafmoetbeginnen =PlayerPrefs.GetInt("pointerexpert");
        }
        
        // Integer division rounds down to a multiple of 56, so the page containing the pointer is
        // shown; for example, 130 / 56 = 2, giving 112, so the page covers puzzles 112 to 167.
        beginvanwaarafmoetbeginnen = beginvanwaarafmoetbeginnen / 56  * 56;
        
        HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("beginnummertegeltje").Value = beginvanwaarafmoetbeginnen;	        
	    
		UpdateTegeltjes (beginvanwaarafmoetbeginnen);
        UpdateTegeltjes (beginvanwaarafmoetbeginnen);
		
	}
	

	
	
	void Update () 
	{
	}
	
	
	
 /// <summary>
 /// t is the zero-based number of the first tile's puzzle and is incremented once per tile. Star
 /// values outside 0 to 3, or a level outside 0 to 3, leave the tile's material unchanged.
 /// </summary>
 void UpdateTegeltjes (int t)  
    {
        tk2dTextMesh label;
 
        foreach (GameObject tegeltje in tegeltjeslijst){
		
            // Only puzzle numbers 0 to 499 exist; on the last page, which starts at 448, tiles 500
            // to 503 fall to the else branch.
            if (t < 500){
			//tegeltje in lijst zichtbaar maken
                tegeltje.SetActive(true);
            
			// laat het juiste aantal sterren behaalde zien bij dit puzzeltje.
                	if ( level == 0){
			        	if (sterren_easy[t] == 0){
				            tegeltje.renderer.material = icoon0;
			            }
			            if (sterren_easy[t] == 1){
				            tegeltje.renderer.material = icoon1;
			            }
			            if (sterren_easy[t] == 2){
				            tegeltje.renderer.material = icoon2;
			            }
			            if (sterren_easy[t] == 3){
				            tegeltje.renderer.material = icoon3;
			            }
		        	}	
					if ( level == 1){
			        	if (sterren_medium[t] == 0){
				            tegeltje.renderer.material = icoon0;
			            }
			            if (sterren_medium[t] == 1){
				            tegeltje.renderer.material = icoon1;
			            }
			            if (sterren_medium[t] == 2){
				            tegeltje.renderer.material = icoon2;
			            }
			            if (sterren_medium[t] == 3){
				            tegeltje.renderer.material = icoon3;
			            }
		        	}				
					if ( level == 2){
			        	if (sterren_hard[t] == 0){
				            tegeltje.renderer.material = icoon0;
			            }
			            if (sterren_hard[t] == 1){
				            tegeltje.renderer.material = icoon1;
			            }
			            if (sterren_hard[t] == 2){
				            tegeltje.renderer.material = icoon2;
			            }
			            if (sterren_hard[t] == 3){
				            tegeltje.renderer.material = icoon3;
			            }
		        	}				
					if ( level == 3){
			        	if (sterren_expert[t] == 0){
				            tegeltje.renderer.material = icoon0;
			            }
			            if (sterren_expert[t] == 1){
				            tegeltje.renderer.material = icoon1;
			            }
			            if (sterren_expert[t] == 2){
				            tegeltje.renderer.material = icoon2;
			            }
			            if (sterren_expert[t] == 3){
				            tegeltje.renderer.material = icoon3;
			            }
		        	}
                tegeltje.collider.enabled = true;
                
                // The name keeps the zero-based puzzle number while the label shows it one-based;
                // t = 112 gives the name "112" and the label "113".
                tegeltje.name= t.ToString();
                label = tegeltje.transform.Find("Label").GetComponent<tk2dTextMesh>();
                label.text =  (t + 1).ToString();
                label.Commit();
            }
            else {				//nummer tegeltje is hoger dan aantal puzzels er zijn.

                // With the collider off, the tile can no longer be hit by raycasts, and its label
                // is cleared.
                tegeltje.collider.enabled = false;
                tegeltje.name= t.ToString();
                label = tegeltje.transform.Find("Label").GetComponent<tk2dTextMesh>();
                label.text =  string.Empty;
                label.Commit();
            }
        t++;
        
	    }
    }
}
