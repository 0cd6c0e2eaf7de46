/*
 * Builds block worlds in a Unity scene by cloning named template objects and placing each clone at
 * whole-number coordinates. A picker drawn in OnGUI chooses the level: a procedural generator, a
 * text resource read by prefload, or a saved world that abstr rebuilds from PlayerPrefs. Every
 * placed clone is tagged "clone", and most placements also append its position and type number to
 * the static lists playerInventory and types, which Startap and FillEmptySlots search with IndexOf
 * to avoid placing a block twice. abstr removes the clones and empties the lists, so it has to run
 * before a new level is loaded, and prefload calls it first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public partial class add : MonoBehaviour
{
public string StartLevelCode = "1";
public GameObject[] respawns;
public int kalo = 5;
public GameObject nazado;
public int trizo;
public int InitCounter;

public string ExtraLabel = "";
public GameObject[] gigi;
public int winna;
public  int  LifeCount;
public int diec;
public GameObject txta;
public GameObject CounterLabelB;
public int klop = 10;
public int ReserveUsed = 0;
public int telep;
public GameObject ttlo;
public GameObject CanvasRoot;
/// <summary>
/// Cell images for the level picker in OnGUI, laid out three per row; the index of the clicked cell
/// decides which level is built.
/// </summary>
public Texture2D[] selImages;

public GameObject RightButton;
public GameObject LeftButton;
public GameObject ForwardButton;
public GameObject BackButton;
public GameObject upss;
public GameObject LoadingGroup;
public GameObject prefa;

public int SpawnX ;
public int SpawnZ ;
public int FinalSpawnX;
public int FinalSpawnZ;

public int intro ;
public GameObject ViewObject;
public Vector3 seeamu;
public Vector3 ViewOffset;
public GameObject KnotObject;
public string prewcub = "Cube";
public int LayerCount;
public string Oncer = "1";
public string Nahal = "no";
public GameObject ZoneObject;
public int SlowFactor = 1;

/// <summary>
/// Parallel block lists: entry n of playerInventory is a block's position as (x, y, z) and entry n
/// of types is its type number, so the two must always be appended and cleared together. They are
/// static and outlive this component, which is why Awake and abstr clear them.
/// </summary>
public static List<Vector3> playerInventory = new List<Vector3>();
public static List<Vector3> mylo = new List<Vector3>();
public static List<int> types = new List<int>();
public static List<Vector3> rplayerInventory = new List<Vector3>();
public static List<Vector3> rmylo = new List<Vector3>();
public static List<int> rtypes = new List<int>();

public GUITexture headz;
public GameObject CameraRig;
public int AxisWidth;

public int ColumnIndex;
public int RowIndex;
public int StepCount;
public int Height;
/// <summary>
/// Blocks still to place; Startrapz and Startap count it down to zero, and Startap also scales row
/// length and height by it.
/// </summary>
public int RemainingBlocks = 30000;
public GameObject FloorObject;
public int numEnemies = 3000;
public GUIText targetGuiText;

public int TypeBox = 1;
public int PTypeBox = 1;

public int LastX;
public int LastY ;
public int LastZ ;

public int NoFlag = 1;
/// <summary>
/// One more than the block count after a build; FillEmptySlots raises it by one before naming each
/// new clone.
/// </summary>
public int schet = 0; 
public static Vector3 posa = new Vector3(0, 0, 0);

public GameObject BioObject;
public GameObject Explode;

public int RandomRoll = 1;
public int CloneCounter;

public bool GUIEnabled = false;

public Vector2 scrollPosition;

/// <summary>
/// Passed to GUI.SelectionGrid but never updated, so the grid shows no cell selected and returns -1
/// until a cell is clicked.
/// </summary>
public int selGridInt = -1;
public int screenWidth = Screen.width;
public int screenHeight = Screen.height;

/// <summary>
/// Half-width of the square Startrapz walks: columns and rows run from -SegmentSize to SegmentSize.
/// </summary>
public int SegmentSize;

public int HeightDivisor;
/// <summary>
/// Chooses Startap's row-break rule: 0 ends a row when the column passes RemainingBlocks /
/// TimeDivisor, 1 when it passes TimeLimit.
/// </summary>
public int deva;
/// <summary>
/// Startap calls derevo only while this is 0.
/// </summary>
public int onlycube;
public int justcube;
public GameObject SapObject;
public GameObject zhop;
public GameObject zhopa;

public int FoundIndex;
/// <summary>
/// Load mode read by abstr and prefload: 0 loads the text resource named by platon, while 1 or 3
/// rebuild from preferences and stop there.
/// </summary>
public int pintro;

public int numSelectors;
	public int talo;
public AudioClip ClickSound;
public AudioSource Audio;
public int TimeDivisor;
public int TimeLimit;
public string platon = "423.txt";
public int RandomValue;
public int RunningOffset;
public int ExtraCounter;
public int raha;
public int CycleCounter;
public int MusicOn = 1;
public int SoundOn = 1;
public int ShowFlag = 1;
public int sica;
public int tica;
public int mus;
public int io;
public int zo;

    /// <summary>
    /// Draws the level picker while GUIEnabled is set. The grid fills the middle 75% of the screen
    /// and CLOSE sits centred just under it: at 800 × 600 the grid is 600 × 450 from (100, 75) and
    /// the button spans x 350 to 450 at y 525.
    /// </summary>
    public void OnGUI()
    {
        if (GUIEnabled)
        {
            // Read every frame so the layout follows window resizes.
            screenWidth = Screen.width;
            screenHeight = Screen.height;

            int cws = 75 * screenWidth / 100;
            int cHs = 75 * screenHeight / 100;

            int sX = (screenWidth - cws) / 2;
            int sY = (screenHeight - cHs) / 2;

            if (GUI.Button(new Rect(sX + cws / 2 -50, sY + cHs, 100, 50), "CLOSE")) { GUIEnabled = false; }
            

            int selectionGrid = GUI.SelectionGrid(new Rect(sX, sY, cws, cHs), selGridInt , selImages, 3);
			// These generator settings are reset on every frame the picker is drawn, before any
			// choice is handled, so case 0 overrides SegmentSize and justcube after them.
			SegmentSize = 20;
			
			HeightDivisor= 300;
			deva = 0;
			onlycube = 0;
			justcube = 4;
									
            if (selectionGrid >= 0)
            {

                 // Any choice closes the picker and puts klop back to 10 and ReserveUsed to 0,
                 // showing both in the two counter labels.
                 GUIEnabled = false;
			ttlo.SetActive(true);
				 klop = 10;
				 ReserveUsed = 0;
				 txta.GetComponent<Text>().text = " - "+klop;
				 CounterLabelB.GetComponent<Text>().text = " - "+ReserveUsed;
				pintro = 0;
	            switch (selectionGrid) { 
				// Procedural level built by Startr within this call, so LoadingGroup and ttlo are
				// hidden again before the frame ends.
				case 0: print("0");
					LoadingGroup.SetActive(true);
					intro = 2;
					
						RemainingBlocks = 81;
						justcube = 1;
						SegmentSize = 4;
					Startr();
				intro = 0;
					LoadingGroup.SetActive(false);
				ttlo.SetActive(false);
					break;
					
					// Cases 1 to 7 differ only in the resource named in platon. StartCoroutine
					// runs prefload up to its first yield at once, so intro is back to 0 and ttlo
					// hidden while the remaining blocks arrive one per frame.
					case 1:	
						print("1");
						LoadingGroup.SetActive(true);
						platon = "484.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
					case 2:	 
						print("1");
						LoadingGroup.SetActive(true);
						platon = "500.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
					
						case 3:	 
						print("1");
						LoadingGroup.SetActive(true);
						platon = "472.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
						
						case 4:	 
						print("1");
						LoadingGroup.SetActive(true);
						platon = "474.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;

						case 5:	 
						print("1");
							LoadingGroup.SetActive(true);
						platon = "501.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
						
						case 6:	 
						print("1");
						GUIEnabled = false;
							LoadingGroup.SetActive(true);
						platon = "492.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
						
						case 7:	 
						print("1");
						LoadingGroup.SetActive(true);
						platon = "477.txt";
						
					intro = 2;
						StartCoroutine(prefload());
					intro = 0;
					ttlo.SetActive(false);
					    break;
						
						
						case 8:
						// An empty "types" preference means nothing was saved, so the picker is
						// reopened instead; otherwise pintro 1 makes prefload rebuild through
						// abstr and then stop.
						if(PlayerPrefs.GetString("types").Length != 0) {	
						
						pintro = 1;
						StartCoroutine(prefload());
						
							ttlo.SetActive(false);} else { 
							GUIEnabled = true;
							ttlo.SetActive(false);
							
							}
					    break;	
	}
            }
        }
    }

    // Use this for initialization
    public void Awake()
    {
		// Clones already in the scene at start are collected into respawns, and the static block
		// lists are emptied so a new scene does not inherit the last one's blocks.
		respawns = GameObject.FindGameObjectsWithTag("clone");
        nazado.SetActive(false);
        nazado.SetActive(false);
        playerInventory.Clear();
        types.Clear();
    }   
	
	
	/// <summary>
	/// Lays a flat floor of Cube3 clones (type 6) at y = 0, walking a square cell by cell
	/// RemainingBlocks times and recording each block. With SegmentSize 4 columns go from -4 to 4,
	/// then wrap to -4 on the next row; after row 4 the walk restarts at row -4, so more than 81
	/// blocks stack clones onto cells already used.
	/// </summary>
	public void Startrapz()
	{ 
	RowIndex = 0 -SegmentSize;
		ColumnIndex = 0-SegmentSize;
		  Height = 0;

		while (RemainingBlocks > 0)
		{
		  // On a roll of 10 out of 0..19 (one in 20) a spiral of 100 + raha Cube10 clones is
		  // added; piece s sits at x = y = 10·sin(√(2s)) and z = 10·cos(√(2s)), so s = 0 lands at
		  // (0, 0, 10). These pieces are not recorded in the block lists.
		  RandomValue = Random.Range(0, 20);
			if (RandomValue == 10){
				raha = Random.Range(0, 20);
				RunningOffset = 0;
			for(int s =0;s<100+raha;s++){
				if(s>(20+raha)/2) { 
				RunningOffset--;
				} else {
					RunningOffset++;
				}
				
				var Cube11 = Instantiate(GameObject.Find("Cube10"));
				CloneCounter++;
				Cube11.name = "clone"+CloneCounter; 
				Cube11.tag = "clone";
				float cosd = Mathf.Cos(Mathf.Sqrt(s*2))*10;
				Vector3 aposa = Cube11.transform.position;
				aposa.z = cosd;
				Cube11.transform.position = aposa;
				
				float cos = Mathf.Sin(Mathf.Sqrt(s*2))*10;
				Vector3 apos = Cube11.transform.position;
				apos.x = cos;
				Cube11.transform.position = apos;
				
				float cosi = Mathf.Sin(Mathf.Sqrt(s*2))*10;
				Vector3 posi = Cube11.transform.position;
				posi.y = cosi;
				Cube11.transform.position = posi;
				
				}
				
			}		
		    // The wrap checks run before placing, so ColumnIndex reaches SegmentSize + 1 only
		    // briefly and no block is placed there.
		    if (ColumnIndex == SegmentSize + 1)
		    {
		        ColumnIndex = 0 - SegmentSize;
		        RowIndex++;
		    }
		    if (RowIndex == SegmentSize + 1)
		    {
		        ColumnIndex = 0 - SegmentSize;
		        RowIndex = 0 - SegmentSize;
		    }
		    Height = 0;
		    var Cube1 = Instantiate(GameObject.Find("Cube3"));
				CloneCounter++;
				Cube1.name = "clone"+CloneCounter; 
				Cube1.tag = "clone";
				int Ii = ColumnIndex;
		    Vector3 pos = Cube1.transform.position;
		    pos.z = Ii;
		    Cube1.transform.position = pos;
		    int ala = RowIndex;
		    Vector3 po = Cube1.transform.position;
		    po.x = ala;
		    Cube1.transform.position = po;

		    int pi = Height;
		    Vector3 ps = Cube1.transform.position;
		    ps.y = pi;
		    Cube1.transform.position = ps;

		    playerInventory.Add(new Vector3(RowIndex, Height, ColumnIndex));
		    types.Add(6);


		    RemainingBlocks--;
		    StepCount++;

		    ColumnIndex++;



		}CloneCounter = 0;
		
		// schet is taken before the extra block below, so it ends equal to the final count. The
		// camera rig rises to y = 50 and one more Cube3 goes to (0, 1, 0), above the floor's
		// centre cell.
		schet = playerInventory.Count +1;
		int lo = 50;
		 Vector3 po1 = CameraRig.transform.position;
		 po1.y = lo;
		 CameraRig.transform.position = po1;
		 var Cube12 = Instantiate(GameObject.Find("Cube3"));
				CloneCounter++;
				Cube12.name = "clone"+CloneCounter; 
				Cube12.tag = "clone";
		int loi = 0;
		Vector3 loz = Cube12.transform.position;
		 loz.z = loi;
		 Cube12.transform.position = loz;
		 int lai = 0;
		Vector3 lax = Cube12.transform.position;
		 lax.x = lai;
		 Cube12.transform.position = lax;
		 int lay = 1;
		Vector3 last = Cube12.transform.position;
		 last.y = lay;
		 Cube12.transform.position = last;
		 playerInventory.Add(new Vector3(0, 1, 0));
		 types.Add(6);
	}
	
	
	/// <summary>
	/// Builds a stepped stack of cbe-22 clones (type 22) in 50 layers. Height starts at 49 and
	/// drops by one before each layer, so layer l sits at y = 48 - l and holds 2l blocks: none at y
	/// = 48 and 98 at y = -1, 2450 in all.
	/// </summary>
	public void BuildGrid(){
	
	
	talo = 50;
		 ColumnIndex = 0;
	RowIndex = 0;
		      Height = talo - 1;
		      for (int l = 0; l < talo; l++)
		  {
		      Height--;
			  ColumnIndex = 0;
			  RowIndex = 0;

			      for (int li = 0; li < l * 2; li++)
			      {
				  // CycleCounter is kept across layers and calls and wraps from 21 to 0. Below 10
				  // the column moves +1, above 10 it moves -1 and at exactly 10 it stays, so each
				  // layer zigzags along z.
				  CycleCounter++;
				  if(CycleCounter>20) { CycleCounter = 0;}
					var Cube1 = Instantiate(GameObject.Find("cbe-22"));
					Cube1.name = "clone"+(playerInventory.Count+1); 
					Cube1.tag = "clone";
					int Ii = ColumnIndex;
					Vector3 pos = Cube1.transform.position;
					pos.z = Ii;

					Cube1.transform.position = pos;
					int ala = RowIndex;
					Vector3 po = Cube1.transform.position;
					po.x = ala;

					Cube1.transform.position = po;
					int pi = Height;
					Vector3 ps = Cube1.transform.position;
					ps.y = pi;

					Cube1.transform.position = ps;
					
					
					playerInventory.Add(new Vector3(RowIndex, Height, ColumnIndex));
		      		types.Add(22);
					  
					  schet = playerInventory.Count+1;
					  // The cast truncates toward zero, and the sine of these whole numbers stays
					  // strictly between -1 and 1, so RowIndex is 0 and every block sits at x = 0.
					  RowIndex = ((int)Mathf.Sin(l));
					  if(CycleCounter < 10) ColumnIndex++;
					  if(CycleCounter > 10) ColumnIndex--;
			      }
		  }
	}
	/// <summary>
	/// Loads a level. abstr first clears the world, and for pintro 1 or 3 also rebuilds it from
	/// preferences, after which this stops. Otherwise only the first line of the resource is read
	/// and split on commas, and each cell becomes one block.
	/// </summary>
	public IEnumerator prefload()
		{
		abstr();
		if (pintro != 0) yield break;
		LastZ = 0;
		// Resources.Load takes a name without extension, so the .txt suffix of platon is stripped
		// first.
		var textAsset = Resources.Load<TextAsset>(platon.Replace(".txt", ""));
        StringReader reader = new StringReader(textAsset.text);
        List<List<string>> output = new List<List<string>>();
        string[] rowDataTemp = reader.ReadLine().Split(','); 

        List<string> rowData = new List<string>();
        foreach (string rowItem in rowDataTemp)
        {
            rowData.Add(rowItem);
		}
		output.Add(rowData);
		foreach (List<string> rowDatai in output)
        {
			foreach (string cellData in rowDatai)
            {
				// A cell needs at least one character. A leading space marks a bare template name:
				// its clone goes to (0, 1, 0) and is recorded as type 6, whatever the template.
				if (cellData.Substring(0, 1) == (" "))
                {
					var Cube1 = Instantiate(GameObject.Find(cellData.Substring(1)));
					Cube1.name = "clone"+(playerInventory.Count+1); 
					Cube1.tag = "clone";
					int Ii = 0;
				    Vector3 pos = Cube1.transform.position;
				    pos.x = Ii;
				    Cube1.transform.position = pos;
				   int ala = 0;
				    Vector3 po = Cube1.transform.position;
				    po.z = ala;
				    Cube1.transform.position = po;
				   int pi = 1;
				    Vector3 ps = Cube1.transform.position;
				    ps.y = pi;
				    Cube1.transform.position = ps;
				    playerInventory.Add(new Vector3(0, 1, 0));
				    types.Add(6);
					
					schet = playerInventory.Count+1;
				} 
				else { 
					// Otherwise the cell is dot-separated: field 1 names the template and its
					// first character is also y, field 0 gives x, field 2 gives z and field 3 the
					// type. Only the first character of each is parsed, so values are single
					// digits: a field 0 of "12" gives x = 1.
					var Cube1 = Instantiate(GameObject.Find(cellData.Split('.')[1]));
					Cube1.name = "clone"+(playerInventory.Count+1); 
					Cube1.tag = "clone";
					int Ii = int.Parse (cellData.Split('.')[2].Substring(0, 1));
				    Vector3 pos = Cube1.transform.position;
					
				    pos.z = Ii;
				    Cube1.transform.position = pos;
				   int ala = int.Parse (cellData.Split('.')[0].Substring(0, 1));
				    Vector3 po = Cube1.transform.position;
				    po.x = ala;
				    Cube1.transform.position = po;
				   int pi = int.Parse (cellData.Split('.')[1].Substring(0, 1));
				    Vector3 ps = Cube1.transform.position;
				    ps.y = pi;
				    Cube1.transform.position = ps;
				    playerInventory.Add(new Vector3(int.Parse (cellData.Split('.')[0].Substring(0, 1)), int.Parse (cellData.Split('.')[1].Substring(0, 1)), int.Parse (cellData.Split('.')[2].Substring(0, 1))));
				    types.Add(int.Parse (cellData.Split('.')[3].Substring(0, 1)));
					
					schet = playerInventory.Count+1;
				}
				
		// Yielding after each cell spreads the build over frames, one block per frame.
		yield return null;
			}
        }
	}
	/// <summary>
	/// Gets the world ready for the load that prefload does next: every clone goes and both lists
	/// are emptied. pintro 1 (a saved level) or 3 (the world saved at the win) then rebuilds the
	/// saved world from the preference strings that add.Update writes.
	/// </summary>
	public void abstr()
	{
		// Destroy removes the objects at the end of the frame, while the lists are cleared at
		// once, so the rebuild below starts from empty lists.
		foreach (GameObject old in GameObject.FindGameObjectsWithTag("clone")) Destroy(old);
		playerInventory.Clear();
		types.Clear();
		if (pintro != 1 && pintro != 3) return;
		// The "r" prefix picks the second saved set; the four strings are read by the same index,
		// so they must hold the same number of comma-separated fields.
		string saved = pintro == 3 ? "r" : "";
		string[] xs = PlayerPrefs.GetString(saved + "coordX").Split(',');
		string[] ys = PlayerPrefs.GetString(saved + "coordY").Split(',');
		string[] zs = PlayerPrefs.GetString(saved + "coordZ").Split(',');
		string[] ts = PlayerPrefs.GetString(saved + "types").Split(',');
		// Field 0 is the empty one before the leading comma, so the n-th block is field n.
		for (int n = 1; n < ts.Length; n++)
		{
			int type = int.Parse(ts[n]);
			var block = Instantiate(GameObject.Find(BlockTemplate(type)));
			block.name = "clone" + (playerInventory.Count + 1);
			block.tag = "clone";
			block.transform.position = new Vector3(float.Parse(xs[n]), float.Parse(ys[n]), float.Parse(zs[n]));
			playerInventory.Add(block.transform.position);
			types.Add(type);
		}
		schet = playerInventory.Count + 1;
	}

	/// <summary>
	/// The template that cuTwo places for a type; any other type t is cloned from "cbe-" + t.
	/// </summary>
	static string BlockTemplate(int type)
	{
		// The index is the type: 6 gives "Cube3", 2 "Cube1", 7 "Cube4", the same templates Startap
		// clones for those types. Null slots 0 and 11, negatives and types above 14 fall back to
		// "cbe-" + type, such as "cbe-22" for BuildGrid's blocks.
		string[] names = { null, "Cube", "Cube1", "Cube2", "Sphere", "kva", "Cube3", "Cube4", "Cube5", "Cube6", "Cube7", null, "Cube8", "Cube9", "Cube10" };
		return type > 0 && type < names.Length && names[type] != null ? names[type] : "cbe-" + type;
	}
	/// <summary>
	/// Fills the y = 0 plane with cbe-33 clones (type 33) at each cell the block lists lack. It
	/// walks 10,000 cells: z runs from -60 to 40 (101 cells), then x steps up and z restarts, so x
	/// covers -60 to 38 fully plus one cell at (39, 0, -60). IndexOf scans the whole list for every
	/// cell, so cost grows with the block count.
	/// </summary>
	public void FillEmptySlots()
	{
			int mui = 10000;
			int gx = -60;
			int gy = 0;
			int gz = -60;
			int run = 0;
		      for (int l = 0; l < mui; l++)
		  {
			  if(run > mui/100) { 
					gx++;
					run = 0;
					gz = -60;
			  }
			  int gf = playerInventory.IndexOf(new Vector3(gx, gy, gz));
			  if(gf < 0) {
					var Cube1 = Instantiate(GameObject.Find("cbe-33"));
					schet++;
					Cube1.name = "clone"+schet; 
					Cube1.tag = "clone";
					int Ii = gz;
				    Vector3 pos = Cube1.transform.position;
				    pos.z = Ii;

				    Cube1.transform.position = pos;
				    int ala = gx;
				    Vector3 po = Cube1.transform.position;
				    po.x = ala;

				    Cube1.transform.position = po;
				    int pi = gy;
				    Vector3 ps = Cube1.transform.position;
				    ps.y = pi;
					
				    Cube1.transform.position = ps;
		      		playerInventory.Add(new Vector3(gx, gy, gz));
		      		types.Add(33);
			  }	
			      run++;
				  gz++;
		  }
		
	}
	/// <summary>
	/// Grows terrain in rows of columns, putting each block in four mirrored spots and recording
	/// them all. Height follows a cosine of the column scaled by RemainingBlocks / HeightDivisor,
	/// and the height band picks the template and type.
	/// </summary>
	public void Startap()
 {
	 SapObject.transform.position = new Vector3(0,0,0);
		  RowIndex = 0;
		  ColumnIndex = 0;
		  Height = 0;
		  
			 				int hea = 0;
					string cub = "Cube1";
		      while (RemainingBlocks > 0)
		      {
				  // With deva 0 a row ends once the column passes RemainingBlocks / TimeDivisor,
				  // so rows shorten as blocks are used up; TimeDivisor must not be 0.
				  if(deva == 0 && ColumnIndex > RemainingBlocks/TimeDivisor) {
					  
					  RowIndex++;
					 ColumnIndex=0;
				  }
				  if(deva == 1 && ColumnIndex > TimeLimit) {
					  
					  RowIndex++;
					 ColumnIndex=0;
				  }
				  
				  	// Height uses the column before the increment: at column 0 with 30000 blocks
				  	// left and HeightDivisor 300, cos 0 · 30000 / 300 gives 100.
				  	Height = ((int)(Mathf.Cos(ColumnIndex*0.1f)*RemainingBlocks/HeightDivisor));
				    ColumnIndex++;
					
					// Bands: below 0 is clamped to 0, and 0 to 2 use Cube3 (type 6), 3 to 4 Cube
					// (type 1), above 5 Cube4 (type 7); exactly 5 keeps the default Cube1 (type
					// 2).
					cub = "Cube1";
	hea = 2;
	if(Height < 0) {
						
						Height = 0;
						cub = "Cube3";
						hea = 6;
					}
					if(Height <= 2 && Height >= 0) {
						
						
						cub = "Cube3";
						hea = 6;
					}
					
					if(Height > 2 && Height < 5) {
						cub = "Cube";
						hea = 1;
					}
					if(Height > 5) {
						cub = "Cube4";
						hea = 7;
						
					}
					// At a row's first column (ColumnIndex 1 after the increment) the spots (R, H,
					// C), (R, H, 1 - C), (-R, H, C - 1) and (-R, H, -C) are each placed only if
					// absent from the list; at C = 1 these are z = 1, 0, 0 and -1. Later columns
					// place all four without checking.
					if(ColumnIndex < 2) {
					FoundIndex =  (playerInventory.IndexOf(new Vector3(RowIndex, Height, ColumnIndex)));
					if(FoundIndex < 0) {
					var Cube11 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube11.name = "clone"+CloneCounter; 
				Cube11.tag = "clone";
				int Ii = ColumnIndex;
				 Vector3 pos = Cube11.transform.position;
				 pos.z = Ii;
				Cube11.transform.position = pos;
				int ala = RowIndex;
				Vector3 po = Cube11.transform.position;
				po.x = ala;
				Cube11.transform.position = po;
				int pi = Height;
				Vector3 ps = Cube11.transform.position;
				ps.y = pi;
				Cube11.transform.position = ps;
						  playerInventory.Add(new Vector3(RowIndex, Height, ColumnIndex));
					      types.Add(hea);
						  
					  }
					
					 FoundIndex = (playerInventory.IndexOf(new Vector3(RowIndex, Height, -ColumnIndex+1)));
					if(FoundIndex < 0) {var Cube1 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube1.name = "clone"+CloneCounter; 
				Cube1.tag = "clone";
				int are = -ColumnIndex+1;
				Vector3 pos = Cube1.transform.position;
				pos.z = are;

				Cube1.transform.position = pos;

				int bre = RowIndex;
			    Vector3 po = Cube1.transform.position;
				po.x = bre;

				Cube1.transform.position = po;

				int pric = Height;
			   Vector3 ps = Cube1.transform.position;
				ps.y = pric;

				Cube1.transform.position = ps;
				
					playerInventory.Add(new Vector3(RowIndex, Height, -ColumnIndex+1));
					types.Add(hea);
					}
					
					
				
				FoundIndex = (playerInventory.IndexOf(new Vector3(-RowIndex, Height, ColumnIndex-1)));
				if(FoundIndex < 0) {var Cube2 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube2.name = "clone"+CloneCounter; 
				Cube2.tag = "clone";
				int one = ColumnIndex - 1;
				Vector3 pos = Cube2.transform.position;
				pos.z = one;

				Cube2.transform.position = pos;

				int twa = -RowIndex;
				Vector3 po = Cube2.transform.position;
				po.x = twa;

				Cube2.transform.position = po;

				int three = Height;
				Vector3 ps = Cube2.transform.position;
				ps.y = three;

				Cube2.transform.position = ps;
				
						playerInventory.Add(new Vector3(-RowIndex, Height, ColumnIndex-1));
					types.Add(hea);}
					
					
				FoundIndex = (playerInventory.IndexOf(new Vector3(-RowIndex, Height, -ColumnIndex)));
					if(FoundIndex < 0) {
						var Cube3 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube3.name = "clone"+CloneCounter; 
				Cube3.tag = "clone";
				
				int fou = -ColumnIndex;
				Vector3 pos = Cube3.transform.position;
				pos.z = fou;

				Cube3.transform.position = pos;

				int sev = -RowIndex;
			    Vector3 po = Cube3.transform.position;
				po.x = sev;

				Cube3.transform.position = po;

				int fiv = Height;
			   Vector3 ps = Cube3.transform.position;
				ps.y = fiv;

				Cube3.transform.position = ps;
						playerInventory.Add(new Vector3(-RowIndex, Height, -ColumnIndex));
					types.Add(hea);
					}
					} else { 
					var Cube4 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube4.name = "clone"+CloneCounter; 
				Cube4.tag = "clone";
				int nsx = ColumnIndex;
				Vector3 pos = Cube4.transform.position;
				pos.z = nsx;

				Cube4.transform.position = pos;

				int sx = RowIndex;
			    Vector3 po = Cube4.transform.position;
				po.x = sx;

				Cube4.transform.position = po;

				int ix = Height;
			   Vector3 ps = Cube4.transform.position;
				ps.y = ix;

				Cube4.transform.position = ps;
				
					playerInventory.Add(new Vector3(RowIndex, Height, ColumnIndex));
					types.Add(hea);
					
					
					
					
				var Cube5 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube5.name = "clone"+CloneCounter; 
				Cube5.tag = "clone";
				int ei = -ColumnIndex+1;
				Vector3 poz5 = Cube5.transform.position;
				poz5.z = ei;

				Cube5.transform.position = poz5;

				int ti = RowIndex;
			    Vector3 po5 = Cube5.transform.position;
				po5.x = ti;

				Cube5.transform.position = po5;

				int vi = Height;
			   Vector3 ps5 = Cube5.transform.position;
				ps5.y = vi;

				Cube5.transform.position = ps5;
				
					playerInventory.Add(new Vector3(RowIndex, Height, -ColumnIndex+1));
					types.Add(hea);
					
				 var Cube6 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube6.name = "clone"+CloneCounter; 
				Cube6.tag = "clone";
				int fi = ColumnIndex-1;
				Vector3 po6 = Cube6.transform.position;
				po6.z = fi;

				Cube6.transform.position = po6;

				int wi = -RowIndex;
			    Vector3 po61 = Cube6.transform.position;
				po61.x = wi;

				Cube6.transform.position = po61;

				int qi = Height;
			   Vector3 po62 = Cube6.transform.position;
				po62.y = qi;

				Cube6.transform.position = po62;
				
					playerInventory.Add(new Vector3(-RowIndex, Height, ColumnIndex-1));
					types.Add(hea);
					
					var Cube61 = Instantiate(GameObject.Find(cub));
				CloneCounter++;
				Cube61.name = "clone"+CloneCounter; 
				Cube61.tag = "clone";
				int qw = -ColumnIndex;
				Vector3 po63 = Cube61.transform.position;
				po63.z = qw;

				Cube61.transform.position = po63;

				int qu = -RowIndex;
			    Vector3 po64 = Cube61.transform.position;
				po64.x = qu;

				Cube61.transform.position = po64;

				int qt = Height;
			   Vector3 po65 = Cube61.transform.position;
				po65.y = qt;

				Cube61.transform.position = po65;
				
					playerInventory.Add(new Vector3(-RowIndex, Height, -ColumnIndex));
					types.Add(hea);}
			
					
					// Picks one of the four mirrored spots as (LastX, LastY); a roll of 0 leaves
					// both as they were.
					RandomRoll = Random.Range(0, 5);
				var abera = RandomRoll;
				if (abera == 1) {
					LastX = RowIndex;
		      		LastY = ColumnIndex;
				} else
		                    if (abera == 2)
		                    {
					LastX = RowIndex;
		      		LastY = -ColumnIndex + 1;
		                        
		                    } else
		                        if (abera == 3)
		                        {
					LastX = -RowIndex;
		      		LastY = ColumnIndex - 1;
		                            
		                        } else
		                            if (abera == 4)
		                            {
					LastX = -RowIndex;
		      		LastY = -ColumnIndex;
					}
		      // On low ground, with onlycube 0, one step in 40 stores the height in LastZ and
		      // calls derevo with the spot chosen above.
		      if(Height <= 2 && Height >= 0 ) {
					
							RandomRoll = Random.Range(0, 40);
							if(RandomRoll == 1 && onlycube == 0) {
				LastZ = Height;
		      		
		      		derevo();

					}}
		
		      RemainingBlocks--;
		      StepCount++;
		  }
		// Afterwards the camera rig moves to (0, 50, 0), keeping none of its old x or z.
		CloneCounter = 0;
		schet = playerInventory.Count +1;
		
		 int txt = 50;
		 
		 Vector3 pi10 = CameraRig.transform.position;
		 
		 pi10.y = txt;
		 CameraRig.transform.position = pi10;
		 int zi10 = 0;
		 Vector3 pi11 = CameraRig.transform.position;
		 
		 pi11.z = zi10;
		 CameraRig.transform.position = pi11;
		
		 
		 int xi10 = 0;
		 Vector3 pi12 = CameraRig.transform.position;
		 
		 pi12.x = xi10;
		 CameraRig.transform.position = pi12;
    }
}
