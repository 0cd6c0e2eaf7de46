using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class add : MonoBehaviour
{	

	public void Startr(){
        a = -sgmnt;
		i = -sgmnt;
		z = 0;

		// Fills a cube of side 2*sgmnt+1, x and z from -sgmnt to sgmnt, stacking layers upward
		// until mu blocks are placed; with sgmnt 10 and mu 441 that is exactly one 21x21 layer at
		// y 0.
		while(mu > 0){
			// i wraps first and a second, so a full row of z is laid before x advances, and a full
			// layer before y rises.
			if(i == sgmnt + 1){
                i = -sgmnt;
				a += 1;
			}
			if(a == sgmnt + 1){
                i = -sgmnt;
                a = -sgmnt;
				z += 1;
			}
			// Every placed block is cloned from the scene object named "Cube3", so that object
			// must exist and stay active or Find returns null.
			GameObject go = Instantiate(GameObject.Find("Cube3"));
            gcnt += 1;
			go.name = "clone"+gcnt;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = i;
			pos.x = a;
			pos.y = z;
			go.transform.position = pos;
			// Positions are stored as (x, y, z) even though the loop names are a, z, i;
			// playerInventory and types must grow together so index n in each describes the same
			// block.
			playerInventory.Add(new Vector3(a,z,i));
			types.Add(6);
			mu -= 1;
			k ++;
			i += 1;
		}

        gcnt = 0;

		// schet is set to one past the block count before the extra block below is added.
		schet = playerInventory.Count+1;
		Vector3 ccPos = CC.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CC.transform.position = ccPos;
		// One extra block sits at (0,1,0), on top of the ground centre.
		GameObject go1 = Instantiate(GameObject.Find("Cube3"));
        gcnt += 1;
		go1.name = "clone" + gcnt;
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
/// Same layout as Startr with the grid fixed at -25..25, a 51x51 layer, 2601 blocks per layer.
/// </summary>
public void Startra(){
        a = -25;
		i = -25;
		z = 0;

		while(mu > 0){
			if(i == 26){
                i = -25;
				a += 1;
			}
			if(a == 26){
                i = -25;
                a = -25;
				z += 1;
			}
			GameObject go = Instantiate(GameObject.Find("Cube3"));
            gcnt += 1;
			go.name = "clone"+gcnt;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = i;
			pos.x = a;
			pos.y = z;
			go.transform.position = pos;
			playerInventory.Add(new Vector3(a,z,i));
			types.Add(6);
			mu -= 1;
			k ++;
			i += 1;
		}

        gcnt = 0;

		schet = playerInventory.Count+1;
  
		Vector3 ccPos = CC.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CC.transform.position = ccPos;
		GameObject go1 = Instantiate(GameObject.Find("Cube3"));
        gcnt += 1;
		go1.name = "clone" + gcnt;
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
/// Lays "Cube2" blocks of kind 3 on a 12-wide grid starting at the origin.
/// </summary>
public void Startrap(){
     a = 0;
		i = 0;
		z = 0;

		while(mu > 0){
			if(i >= 12){
				i = 0;
				a += 1;
			}
			if(a >= 12){
				i = 0;
				a = 0;
				z += 1;
			}
			// i is advanced before placing, so z runs 1..12 while x runs 0..11.
			i += 1;
			GameObject go = Instantiate(GameObject.Find("Cube2"));
            gcnt++;
			go.name = "clone"+gcnt;
            go.tag = "clone";
			Vector3 pos = go.transform.position;
			pos.z = i;
			pos.x = a;
			pos.y = z;
			go.transform.position = pos;
			playerInventory.Add(new Vector3(a,z,i));
			types.Add(3);
			mu -= 1;
			k ++;
		}

        gcnt = 0;
		schet = playerInventory.Count+1;
  
		Vector3 ccPos = CC.transform.position;
		ccPos.y = 50;
		ccPos.z = 0;
		ccPos.x = 0;
		CC.transform.position = ccPos;
      GUIEnabled = false;
   }

/// <summary>
/// winna 1 starts the collapse, and die 1 runs the countdown that saves the world and reloads it.
/// </summary>
public void Update(){

    bool yes = true;

    if(winna==0 && die == 0){
        nazado.SetActive(false);
        diec = 0;
    }

    if(winna == 1){
        nazado.SetActive(true);
        diec++;
        

        // Each frame gives one more object in respawns a Rigidbody so it falls, and once past 100
        // frames it destroys the one added 100 frames earlier, keeping about 100 falling at once.
        if(diec<respawns.Length - 1){
            Rigidbody b = null;
            b =(Rigidbody)respawns[diec].AddComponent(typeof(Rigidbody));

            if(diec>100 && respawns[diec-100] != null){
                Destroy(respawns[diec-100]);
            }


        }

        // Clicking only counts when the button is both the selected object and under the pointer.
        if(EventSystem.current.currentSelectedGameObject == nazado){
            if(EventSystem.current.IsPointerOverGameObject()){
                if(Input.GetMouseButtonDown(0)){
                    die = 1;
                    nazado.SetActive(false);
                }
            }
        }
    }

    if(die == 1){
        diec++;
        // The field of view widens by one degree a frame, from 50, while the countdown runs.
        Camera.main.fieldOfView = 50 + diec;
    }

    // After more than 100 frames of the countdown every clone is removed and the world is saved.
    if(diec>100 && die == 1){
        diec = 0;
        winna = 0;
        int go = 0;
        gigi = GameObject.FindGameObjectsWithTag("clone");
        

        for(go = 0;go < gigi.Length;go++){
            Destroy(gigi[go]);
        }

        gigi = GameObject.FindGameObjectsWithTag("dor");

        for(go = 0;go < gigi.Length;go++){
            // Objects tagged "dor" below y 0 are kept.
            if(gigi[go].transform.position.y>=0)
                Destroy(gigi[go]);
        }

	    string vals = string.Empty;

	    // Each value gets a leading comma, so types 6,6,8 save as ",6,6,8"; whatever reads this
	    // must skip the empty first field.
	    foreach (int val in types) {
            zpt = ",";
            vals += zpt;
            vals += val;
	    }



	    string valsX = string.Empty;
	    string valsY = string.Empty;
	    string valsZ = string.Empty;
        ina = 0;

        // X, Y and Z go to three separate strings of equal length and order, so the n-th entry of
        // each, together with the n-th type, rebuilds one block.
        foreach (Vector3 val in playerInventory) {
            ina++;
            zpt = ",";
            valsX += zpt;
            valsX += val.x;
            valsY += zpt;
            valsY += val.y;
            valsZ += zpt;
            valsZ += val.z;
        }

        // Saving happens before prefload starts, so the reload reads these new values.
        PlayerPrefs.SetString("rcoordX",valsX);
        PlayerPrefs.SetString("rcoordY",valsY);
        PlayerPrefs.SetString("rcoordZ",valsZ);
        PlayerPrefs.SetString("rtypes",vals);
        pintro = 3;
        StartCoroutine(prefload());
        
        ttlo.SetActive(false);
    }


    if(telep>0)telep --;

    if(GUIEnabled == true){
        if(kno.activeInHierarchy == yes){
            GUIEnabled = false;
        }
    }


    // Explode rises 0.1 units every frame without end.
    float newVal = Explode.transform.position.y + 0.1f;
    Vector3 explodePos = Explode.transform.position;
    explodePos.y = newVal;
    Explode.transform.position = explodePos;

}

public void OnMouseDown(){

}

/// <summary>
/// Grows a tree at (xd, zd, yd): a trunk 5 to 9 blocks high, since Random.Range with ints excludes
/// the top, then four diagonal arms of "kva" leaf blocks.
/// </summary>
public void derevo(){
        sica = UnityEngine.Random.Range(0,5);

        mus = 5;
        mus = mus + sica;

        while(mus>0){
        // A block is skipped if the same position is already in playerInventory, so trees never
        // stack a second block on a filled cell.
        ik = playerInventory.IndexOf(new Vector3(xd,mus+zd,yd));
        if(ik<0){
            GameObject go = Instantiate(GameObject.Find("Cube5"));
            gcnt++;
            go.name = "clone"+gcnt;
            go.tag = "clone";
            Vector3 pos = go.transform.position;
            pos.z = yd;
            pos.x = xd;
            pos.y = mus + zd;
            go.transform.position = pos;

            // The position is stored from the transform after it is set, keeping the list equal to
            // the placed spot.
            playerInventory.Add(new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z));
            types.Add(8);
        }
        mus = mus - 1;
        
        }
        mus = 8;
        io = 0;
        // Leaves start at the trunk top plus three, 8 + zd + sica against a trunk of 5 + sica.
        zo = 8 + zd + sica;
        // tica is 1 or 2; each arm grows tica+1 steps out from the trunk, then drops one level and
        // starts again from the trunk, across 8 steps in all.
        tica = UnityEngine.Random.Range(1,3);
        while(mus>0){
            io ++;

            // When io resets to 0 the four arms meet at the trunk column, so only the first of the
            // four lands and the rest are taken as duplicates.
            if(io>tica){
                io = 0;
                zo = zo - 1;
            }

            ik = playerInventory.IndexOf(new Vector3(xd - io,zo,yd + io));

            if(ik<0){
            GameObject go1 = Instantiate(GameObject.Find("kva"));
            gcnt++;
            go1.name = "clone"+gcnt;
            go1.tag = "clone";
            Vector3 pos1 = go1.transform.position;
            pos1.z = yd + io;
            pos1.x = xd - io;
            pos1.y = zo;
            go1.transform.position = pos1;

            playerInventory.Add(new Vector3(go1.transform.position.x,go1.transform.position.y,go1.transform.position.z));
            types.Add(5);
            }

            ik = playerInventory.IndexOf(new Vector3(xd + io,zo,yd + io));

            if(ik<0){
            GameObject go2 = Instantiate(GameObject.Find("kva"));
            gcnt++;
            go2.name = "clone" + gcnt;
            go2.tag = "clone";
            Vector3 pos2 = go2.transform.position;
            pos2.z = yd + io;
            pos2.x = xd + io;
            pos2.y = zo;
            go2.transform.position = pos2;
            playerInventory.Add(new Vector3(go2.transform.position.x,go2.transform.position.y,go2.transform.position.z));
            types.Add(5);
            }

            ik = playerInventory.IndexOf(new Vector3(xd + io,zo,yd - io));

            if(ik<0){
            GameObject go3 = Instantiate(GameObject.Find("kva"));
            gcnt++;
            go3.name = "clone" + gcnt;
            go3.tag = "clone";
            Vector3 pos3 = go3.transform.position;
            pos3.z = yd - io;
            pos3.x = xd + io;
            pos3.y = zo;
            go3.transform.position = pos3;
            playerInventory.Add(new Vector3(go3.transform.position.x,go3.transform.position.y,go3.transform.position.z));
            types.Add(5);
            }

            ik = playerInventory.IndexOf(new Vector3(xd - io,zo,yd - io));

            if(ik<0){
            GameObject go4 = Instantiate(GameObject.Find("kva"));
            gcnt++;
            go4.name = "clone" + gcnt;
            go4.tag = "clone";
            Vector3 pos4 = go4.transform.position;
            pos4.z = yd - io;
            pos4.x = xd - io;
            pos4.y = zo;
            go4.transform.position = pos4;

            playerInventory.Add(new Vector3(go4.transform.position.x,go4.transform.position.y,go4.transform.position.z));
            types.Add(5);
            }

            mus = mus -1;
        } 
	}
/// <summary>
/// Like derevo, but at a random spot with x and z from -400 to 199, and with "Cube3" blocks of kind
/// 6 in place of the leaves.
/// </summary>
public void derevol(){
        sica = UnityEngine.Random.Range(0,5);
        mus = 5;
        mus = mus + sica;

        xd = UnityEngine.Random.Range(-400,200);
        yd = UnityEngine.Random.Range(-400,200);

        while(mus>0){
        ik = playerInventory.IndexOf(new Vector3(xd,mus+zd,yd));
        if(ik<0){
            GameObject go = Instantiate(GameObject.Find("Cube5"));
            gcnt++;
            go.name = "clone"+gcnt;
            go.tag = "clone";
            Vector3 pos = go.transform.position;
            pos.z = yd;
            pos.x = xd;
            pos.y = mus + zd;
            go.transform.position = pos;

            playerInventory.Add(new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z));
            types.Add(8);
        }
        mus = mus - 1;
        
        }
        mus = 8;
        io = 0;
        zo = 8 + zd + sica;
        tica = UnityEngine.Random.Range(1,3);
        while(mus>0){
            io ++;

            if(io>tica){
                io = 0;
                zo = zo - 1;
            }

            ik = playerInventory.IndexOf(new Vector3(xd - io,zo,yd + io));

            if(ik<0){
            GameObject go1 = Instantiate(GameObject.Find("Cube3"));
            gcnt++;
            go1.name = "clone" + gcnt;
            go1.tag = "clone";
            Vector3 pos1 = go1.transform.position;
            pos1.z = yd + io;
            pos1.x = xd - io;
            pos1.y = zo;
            go1.transform.position = pos1;

            playerInventory.Add(new Vector3(go1.transform.position.x,go1.transform.position.y,go1.transform.position.z));
            types.Add(6);
            }

            ik = playerInventory.IndexOf(new Vector3(xd + io,zo,yd + io));

            if(ik<0){
            GameObject go2 = Instantiate(GameObject.Find("Cube3"));
            gcnt++;
            go2.name = "clone" + gcnt;
            go2.tag = "clone";
            Vector3 pos2 = go2.transform.position;
            pos2.z = yd + io;
            pos2.x = xd + io;
            pos2.y = zo;
            go2.transform.position = pos2;
            playerInventory.Add(new Vector3(go2.transform.position.x,go2.transform.position.y,go2.transform.position.z));
            types.Add(6);
            }

            ik = playerInventory.IndexOf(new Vector3(xd + io,zo,yd - io));

            if(ik<0){
            GameObject go3 = Instantiate(GameObject.Find("Cube3"));
            gcnt++;
            go3.name = "clone" + gcnt;
            go3.tag = "clone";
            Vector3 pos3 = go3.transform.position;
            pos3.z = yd - io;
            pos3.x = xd + io;
            pos3.y = zo;
            go3.transform.position = pos3;
            playerInventory.Add(new Vector3(go3.transform.position.x,go3.transform.position.y,go3.transform.position.z));
            types.Add(6);
            }

            ik = playerInventory.IndexOf(new Vector3(xd - io,zo,yd - io));

            if(ik<0){
            GameObject go4 = Instantiate(GameObject.Find("Cube3"));
            gcnt++;
            go4.name = "clone" + gcnt;
            go4.tag = "clone";
            Vector3 pos4 = go4.transform.position;
            pos4.z = yd - io;
            pos4.x = xd - io;
            pos4.y = zo;
            go4.transform.position = pos4;

            playerInventory.Add(new Vector3(go4.transform.position.x,go4.transform.position.y,go4.transform.position.z));
            types.Add(6);
            }

            mus = mus -1;
        } 
}

/// <summary>
/// With intro 0 a new 21x21 ground is built; otherwise the world is loaded from saved preferences
/// by prefload.
/// </summary>
public void Main(){
    GUIEnabled = false;
    selGridInt = -1;
		headz.enabled = false;
		int v = -300;
		Vector3 ziPos = zi.transform.position;
		ziPos.y = v;
		zi.transform.position = ziPos;
		caf = 50;
		caf1 = 50;
		onlycube = 0;
		// mu is the number of ground blocks to place, and it is reset to 441 below for a new
		// world.
		mu = 800;
		justcube = 0;
		koeff = 350;
		deva = 1;
        if(intro==0){
		ttlo.SetActive(false);
		mu = 441;
		justcube = 1;
        sgmnt = 10;
		Startr();
        }else{
        cnvs.SetActive(false);
        // The file name depends on platform; the WebGL player and the Windows editor share one.
        if(Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.WindowsEditor){
            platon = "1619.txt";
        }else{
            platon = "1579.txt";
        }
        StartCoroutine(prefload());
        }
	}
}
