/*
 * Builds a block world from clones of scene template objects and tears it down again. Each placed
 * block's position goes into playerInventory and a type code goes into types at the same index.
 * Main either lays a fresh ground through Startr or starts prefload. Startra and Startrap are
 * other fill routines, and derevo and derevol grow trees, using IndexOf to skip cells already
 * listed. Update runs a frame-counted sequence: while winna is 1, respawns entries get
 * rigidbodies; a click on nazado sets LifeCount to 1; once diec passes 100, clone-tagged objects
 * are destroyed and both lists are written to PlayerPrefs before prefload runs again.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class add : MonoBehaviour
{	

	/// <summary>
	/// Needs RemainingBlocks and SegmentSize set first, as Main does. The loop uses RemainingBlocks
	/// up to zero, so calling it again without a reset places only the extra block at (0,1,0).
	/// </summary>
	public void Startr(){
        RowIndex = -SegmentSize;
		ColumnIndex = -SegmentSize;
		Height = 0;

		// Fills a cube of side 2*SegmentSize+1, x and z from -SegmentSize to SegmentSize, stacking layers upward
		// until RemainingBlocks blocks are placed; with SegmentSize 10 and RemainingBlocks 441 that is exactly one 21x21 layer at
		// y 0.
		while(RemainingBlocks > 0){
			// ColumnIndex wraps first and RowIndex second, so a full row of z is laid before x advances, and a full
			// layer before y rises.
			if(ColumnIndex == SegmentSize + 1){
                ColumnIndex = -SegmentSize;
				RowIndex += 1;
			}
			if(RowIndex == SegmentSize + 1){
                ColumnIndex = -SegmentSize;
                RowIndex = -SegmentSize;
				Height += 1;
			}
			// The template is looked up by name for every block, and its own position is copied
			// and then overwritten on all three axes. GameObject.Find sees only active objects, so
			// Cube3 must be active in the scene.
			GameObject go = Instantiate(GameObject.Find("Cube3"));
            CloneCounter += 1;
			go.name = "clone"+CloneCounter;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = ColumnIndex;
			pos.x = RowIndex;
			pos.y = Height;
			go.transform.position = pos;
			// Positions are stored as (x, y, z) even though the loop names are RowIndex, Height, ColumnIndex;
			// playerInventory and types must grow together so index n in each describes the same
			// block.
			playerInventory.Add(new Vector3(RowIndex,Height,ColumnIndex));
			types.Add(6);
			RemainingBlocks -= 1;
			StepCount ++;
			ColumnIndex += 1;
		}

        // CloneCounter only numbers the names, so after this reset the names restart at clone1.
        CloneCounter = 0;

		schet = playerInventory.Count+1;
		// Puts the camera rig at (0,50,0), straight above the centre of the ground.
		Vector3 ccPos = CameraRig.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CameraRig.transform.position = ccPos;
		// One more type 6 Cube3 sits on top of the centre ground block.
		GameObject go1 = Instantiate(GameObject.Find("Cube3"));
        CloneCounter += 1;
		go1.name = "clone" + CloneCounter;
        go1.tag = "clone";
		Vector3 pos1 = go1.transform.position;
		pos1.z = 0;
		pos1.x = 0;
		pos1.y = 1;
		go1.transform.position = pos1;
		playerInventory.Add(new Vector3(0,1,0));
		types.Add(6);
	}
/// <summary>
/// Runs the same fill as Startr with the half-width fixed at 25, so a layer is 51x51 = 2601 blocks
/// from -25 to 25. The caller still sets RemainingBlocks.
/// </summary>
public void Startra(){
        RowIndex = -25;
		ColumnIndex = -25;
		Height = 0;

		while(RemainingBlocks > 0){
			if(ColumnIndex == 26){
                ColumnIndex = -25;
				RowIndex += 1;
			}
			if(RowIndex == 26){
                ColumnIndex = -25;
                RowIndex = -25;
				Height += 1;
			}
			GameObject go = Instantiate(GameObject.Find("Cube3"));
            CloneCounter += 1;
			go.name = "clone"+CloneCounter;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = ColumnIndex;
			pos.x = RowIndex;
			pos.y = Height;
			go.transform.position = pos;
			playerInventory.Add(new Vector3(RowIndex,Height,ColumnIndex));
			types.Add(6);
			RemainingBlocks -= 1;
			StepCount ++;
			ColumnIndex += 1;
		}

        CloneCounter = 0;

		schet = playerInventory.Count+1;
  
		Vector3 ccPos = CameraRig.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CameraRig.transform.position = ccPos;
		GameObject go1 = Instantiate(GameObject.Find("Cube3"));
        CloneCounter += 1;
		go1.name = "clone" + CloneCounter;
        go1.tag = "clone";
		Vector3 pos1 = go1.transform.position;
		pos1.z = 0;
		pos1.x = 0;
		pos1.y = 1;
		go1.transform.position = pos1;
		playerInventory.Add(new Vector3(0,1,0));
		types.Add(6);
	}

/// <summary>
/// Stacks Cube2 blocks with type 3, 144 to a layer. For example, RemainingBlocks 300 gives two full
/// layers plus 12 blocks on y 2 at x 0. No extra block is added, and GUIEnabled is cleared at the
/// end.
/// </summary>
public void Startrap(){
     RowIndex = 0;
		ColumnIndex = 0;
		Height = 0;

		while(RemainingBlocks > 0){
			// The >= tests also wrap cursors that somehow start past 12.
			if(ColumnIndex >= 12){
				ColumnIndex = 0;
				RowIndex += 1;
			}
			if(RowIndex >= 12){
				ColumnIndex = 0;
				RowIndex = 0;
				Height += 1;
			}
			// ColumnIndex is advanced before placing, so z runs 1..12 while x runs 0..11.
			ColumnIndex += 1;
			GameObject go = Instantiate(GameObject.Find("Cube2"));
            CloneCounter++;
			go.name = "clone"+CloneCounter;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = ColumnIndex;
			pos.x = RowIndex;
			pos.y = Height;
			go.transform.position = pos;
			playerInventory.Add(new Vector3(RowIndex,Height,ColumnIndex));
			types.Add(3);
			RemainingBlocks -= 1;
			StepCount ++;
		}

        CloneCounter = 0;
		schet = playerInventory.Count+1;
  
		Vector3 ccPos = CameraRig.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CameraRig.transform.position = ccPos;
      GUIEnabled = false;
   }

/// <summary>
/// winna 1 starts the collapse, and LifeCount 1 runs the countdown that saves the world and reloads it.
/// </summary>
public void Update(){

    // When neither the collapse nor the countdown is running, nazado is hidden and diec is held at
    // 0, so the next collapse counts from 1.
    if(winna==0 && LifeCount == 0){
        nazado.SetActive(false);
        diec = 0;
    }

    if(winna == 1){
        nazado.SetActive(true);
        diec++;
        

        // Each collapse frame gives the entry at index diec a Rigidbody. Index 0 is never reached
        // because diec is increased first, and Length - 1 excludes the last entry.
        if(diec<respawns.Length - 1){
            respawns[diec].AddComponent(typeof(Rigidbody));

            // The entry 100 frames behind is destroyed, for example respawns[50] at diec 150. The
            // null check skips entries that are already gone.
            if(diec>100 && respawns[diec-100] != null){
                Destroy(respawns[diec-100]);
            }


        }

        // The click counts only when nazado is the EventSystem's current selection, the pointer is
        // over a UI object, and the left button goes down on this frame.
        if(EventSystem.current.currentSelectedGameObject == nazado){
            if(EventSystem.current.IsPointerOverGameObject()){
                if(Input.GetMouseButtonDown(0)){
                    LifeCount = 1;
                    nazado.SetActive(false);
                }
            }
        }
    }

    // The countdown keeps raising diec from wherever the collapse left it and widens the field of
    // view, for example to 150 at diec 100.
    if(LifeCount == 1){
        diec++;
        Camera.main.fieldOfView = 50 + diec;
    }

    // If the collapse has already pushed diec past 100, this reset runs on the same frame the
    // click sets LifeCount. Clearing winna and LifeCount stops both branches from the next frame
    // on.
    if(diec>100 && LifeCount == 1){
        diec = 0;
        winna = 0;
        LifeCount = 0;
        int go = 0;
        gigi = GameObject.FindGameObjectsWithTag("clone");
        

        for(go = 0;go < gigi.Length;go++){
            Destroy(gigi[go]);
        }

        // Only objects tagged dor at y 0 or above are removed; those below ground are kept.
        gigi = GameObject.FindGameObjectsWithTag("dor");

        for(go = 0;go < gigi.Length;go++){
            if(gigi[go].transform.position.y>=0)
                Destroy(gigi[go]);
        }

	    // Each value gets a leading comma, so [6,6,3] becomes ",6,6,3", and splitting on commas
	    // gives an empty first field.
	    string vals = string.Empty;

	    foreach (int val in types) {
            ExtraLabel = ",";
            vals += ExtraLabel;
            vals += val;
	    }



	    string valsX = string.Empty;
	    string valsY = string.Empty;
	    string valsZ = string.Empty;
        InitCounter = 0;

        // Each axis goes into its own string in the same leading-comma form. Index n in rcoordX,
        // rcoordY, rcoordZ and rtypes describes one block only while the two lists stay aligned.
        foreach (Vector3 val in playerInventory) {
            InitCounter++;
            ExtraLabel = ",";
            valsX += ExtraLabel;
            valsX += val.x;
            valsY += ExtraLabel;
            valsY += val.y;
            valsZ += ExtraLabel;
            valsZ += val.z;
        }

        PlayerPrefs.SetString("rcoordX",valsX);
        PlayerPrefs.SetString("rcoordY",valsY);
        PlayerPrefs.SetString("rcoordZ",valsZ);
        PlayerPrefs.SetString("rtypes",vals);
        // pintro is set before prefload starts and ttlo is hidden.
        pintro = 3;
        StartCoroutine(prefload());
        
        ttlo.SetActive(false);
    }


    // telep counts down one per frame and stops at zero.
    if(telep>0)telep --;

    if(GUIEnabled == true){
        // activeInHierarchy is true only when KnotObject and all its parents are active.
        if(KnotObject.activeInHierarchy){
            GUIEnabled = false;
        }
    }


    // Explode rises 0.1 every frame in every state, so its speed depends on frame rate.
    float newVal = Explode.transform.position.y + 0.1f;
    Vector3 explodePos = Explode.transform.position;
    explodePos.y = newVal;
    Explode.transform.position = explodePos;

}

public void OnMouseDown(){

}

/// <summary>
/// Grows a tree at (LastX, LastZ, LastY): a trunk 5 to 9 blocks high, since Random.Range with ints excludes
/// the top, then four diagonal arms of "kva" leaf blocks.
/// </summary>
public void derevo(){
        sica = UnityEngine.Random.Range(0,5);

        mus = 5;
        mus = mus + sica;

        // The trunk is placed top-down, at y from mus + LastZ down to LastZ + 1, so the cell at
        // LastZ itself is left alone. LastY is used as z here.
        while(mus>0){
        FoundIndex = playerInventory.IndexOf(new Vector3(LastX,mus+LastZ,LastY));
        if(FoundIndex<0){
            GameObject go = Instantiate(GameObject.Find("Cube5"));
            CloneCounter++;
            go.name = "clone"+CloneCounter;
            go.tag = "clone";
            Vector3 pos = go.transform.position;
            pos.z = LastY;
            pos.x = LastX;
            pos.y = mus + LastZ;
            go.transform.position = pos;

            // The stored vector is read back from the placed transform, so the list matches the
            // object.
            playerInventory.Add(new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z));
            types.Add(8);
        }
        mus = mus - 1;
        
        }
        mus = 8;
        io = 0;
        // Leaves start at the trunk top plus three, 8 + LastZ + sica against a trunk of 5 + sica.
        zo = 8 + LastZ + sica;
        tica = UnityEngine.Random.Range(1,3);
        // io climbs to tica and then wraps to 0 while zo drops by one. With tica 1, the eight
        // steps give io 1 at the top, then io 0 and 1 on each of three lower rows, plus a final 0
        // on a fourth lower row.
        while(mus>0){
            io ++;

            if(io>tica){
                io = 0;
                zo = zo - 1;
            }

            // When io is 0, all four corners are the same cell (LastX, zo, LastY), so the IndexOf
            // checks let only one block go there.
            FoundIndex = playerInventory.IndexOf(new Vector3(LastX - io,zo,LastY + io));

            if(FoundIndex<0){
            GameObject go1 = Instantiate(GameObject.Find("kva"));
            CloneCounter++;
            go1.name = "clone"+CloneCounter;
            go1.tag = "clone";
            Vector3 pos1 = go1.transform.position;
            pos1.z = LastY + io;
            pos1.x = LastX - io;
            pos1.y = zo;
            go1.transform.position = pos1;

            playerInventory.Add(new Vector3(go1.transform.position.x,go1.transform.position.y,go1.transform.position.z));
            types.Add(5);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX + io,zo,LastY + io));

            if(FoundIndex<0){
            GameObject go2 = Instantiate(GameObject.Find("kva"));
            CloneCounter++;
            go2.name = "clone" + CloneCounter;
            go2.tag = "clone";
            Vector3 pos2 = go2.transform.position;
            pos2.z = LastY + io;
            pos2.x = LastX + io;
            pos2.y = zo;
            go2.transform.position = pos2;
            playerInventory.Add(new Vector3(go2.transform.position.x,go2.transform.position.y,go2.transform.position.z));
            types.Add(5);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX + io,zo,LastY - io));

            if(FoundIndex<0){
            GameObject go3 = Instantiate(GameObject.Find("kva"));
            CloneCounter++;
            go3.name = "clone" + CloneCounter;
            go3.tag = "clone";
            Vector3 pos3 = go3.transform.position;
            pos3.z = LastY - io;
            pos3.x = LastX + io;
            pos3.y = zo;
            go3.transform.position = pos3;
            playerInventory.Add(new Vector3(go3.transform.position.x,go3.transform.position.y,go3.transform.position.z));
            types.Add(5);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX - io,zo,LastY - io));

            if(FoundIndex<0){
            GameObject go4 = Instantiate(GameObject.Find("kva"));
            CloneCounter++;
            go4.name = "clone" + CloneCounter;
            go4.tag = "clone";
            Vector3 pos4 = go4.transform.position;
            pos4.z = LastY - io;
            pos4.x = LastX - io;
            pos4.y = zo;
            go4.transform.position = pos4;

            playerInventory.Add(new Vector3(go4.transform.position.x,go4.transform.position.y,go4.transform.position.z));
            types.Add(5);
            }

            mus = mus -1;
        } 
	}
/// <summary>
/// Grows the same tree as derevo, but at a random column with LastX and LastY from -400 to 199 and
/// the current LastZ. The leaves are Cube3 blocks with type 6 instead of kva with type 5.
/// </summary>
public void derevol(){
        sica = UnityEngine.Random.Range(0,5);
        mus = 5;
        mus = mus + sica;

        LastX = UnityEngine.Random.Range(-400,200);
        LastY = UnityEngine.Random.Range(-400,200);

        while(mus>0){
        FoundIndex = playerInventory.IndexOf(new Vector3(LastX,mus+LastZ,LastY));
        if(FoundIndex<0){
            GameObject go = Instantiate(GameObject.Find("Cube5"));
            CloneCounter++;
            go.name = "clone"+CloneCounter;
            go.tag = "clone";
            Vector3 pos = go.transform.position;
            pos.z = LastY;
            pos.x = LastX;
            pos.y = mus + LastZ;
            go.transform.position = pos;

            playerInventory.Add(new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z));
            types.Add(8);
        }
        mus = mus - 1;
        
        }
        mus = 8;
        io = 0;
        zo = 8 + LastZ + sica;
        tica = UnityEngine.Random.Range(1,3);
        while(mus>0){
            io ++;

            if(io>tica){
                io = 0;
                zo = zo - 1;
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX - io,zo,LastY + io));

            if(FoundIndex<0){
            GameObject go1 = Instantiate(GameObject.Find("Cube3"));
            CloneCounter++;
            go1.name = "clone" + CloneCounter;
            go1.tag = "clone";
            Vector3 pos1 = go1.transform.position;
            pos1.z = LastY + io;
            pos1.x = LastX - io;
            pos1.y = zo;
            go1.transform.position = pos1;

            playerInventory.Add(new Vector3(go1.transform.position.x,go1.transform.position.y,go1.transform.position.z));
            types.Add(6);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX + io,zo,LastY + io));

            if(FoundIndex<0){
            GameObject go2 = Instantiate(GameObject.Find("Cube3"));
            CloneCounter++;
            go2.name = "clone" + CloneCounter;
            go2.tag = "clone";
            Vector3 pos2 = go2.transform.position;
            pos2.z = LastY + io;
            pos2.x = LastX + io;
            pos2.y = zo;
            go2.transform.position = pos2;
            playerInventory.Add(new Vector3(go2.transform.position.x,go2.transform.position.y,go2.transform.position.z));
            types.Add(6);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX + io,zo,LastY - io));

            if(FoundIndex<0){
            GameObject go3 = Instantiate(GameObject.Find("Cube3"));
            CloneCounter++;
            go3.name = "clone" + CloneCounter;
            go3.tag = "clone";
            Vector3 pos3 = go3.transform.position;
            pos3.z = LastY - io;
            pos3.x = LastX + io;
            pos3.y = zo;
            go3.transform.position = pos3;
            playerInventory.Add(new Vector3(go3.transform.position.x,go3.transform.position.y,go3.transform.position.z));
            types.Add(6);
            }

            FoundIndex = playerInventory.IndexOf(new Vector3(LastX - io,zo,LastY - io));

            if(FoundIndex<0){
            GameObject go4 = Instantiate(GameObject.Find("Cube3"));
            CloneCounter++;
            go4.name = "clone" + CloneCounter;
            go4.tag = "clone";
            Vector3 pos4 = go4.transform.position;
            pos4.z = LastY - io;
            pos4.x = LastX - io;
            pos4.y = zo;
            go4.transform.position = pos4;

            playerInventory.Add(new Vector3(go4.transform.position.x,go4.transform.position.y,go4.transform.position.z));
            types.Add(6);
            }

            mus = mus -1;
        } 
}

public void Main(){
    GUIEnabled = false;
    selGridInt = -1;
		headz.enabled = false;
		// Moves ZoneObject down to y -300.
		Vector3 ziPos = ZoneObject.transform.position;
		ziPos.y = -300;
		ZoneObject.transform.position = ziPos;
		TimeDivisor = 50;
		TimeLimit = 50;
		onlycube = 0;
		// RemainingBlocks is the number of ground blocks to place, and it is reset to 441 below for a new
		// world.
		RemainingBlocks = 800;
		justcube = 0;
		HeightDivisor = 350;
		deva = 1;
        // With these values Startr ends with 442 entries in playerInventory and types.
        if(intro==0){
		ttlo.SetActive(false);
		RemainingBlocks = 441;
		justcube = 1;
        SegmentSize = 10;
		Startr();
        }else{
        CanvasRoot.SetActive(false);
        // The WebGL player and the Windows editor get one file name in platon; every other
        // platform gets the other.
        if(Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.WindowsEditor){
            platon = "1619.txt";
        }else{
            platon = "1579.txt";
        }
        StartCoroutine(prefload());
        }
	}
}
