/*
 * Moves this object one grid unit at a time in a random free direction, using add.playerInventory
 * as the set of cells it cannot enter. kabo picks the next step from the current cell pasa and
 * stores the direction in anal, the target cell in nasa and the start coordinate in ziva. Update
 * slides the object 0.03 per frame until it passes one unit, then snaps it to nasa and calls kabo
 * again. Trigger contacts set a random pause in stopi; when the pause ends the object snaps back
 * to pasa and picks a new direction at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class moshinka : MonoBehaviour {

	public GameObject BB;
	public GameObject trgt;

	public GameObject cloner;
	
	public Vector3 pasa;
	public Vector3 nasa;
	
	public int anal;
	public int kuda;

	public int randa;
	public float ziva;

	public int mizda;
	public int lavi;
	public int ims;
	public int koko;

	public GameObject clonelo;
	public int stopi;

	public Animator anim;

	public GameObject kag;

	public int nvmnd;
	public int iwil;
	public int gobi;
	
	/// <summary>
	/// Shared by every instance, but kabo clears and refills them and reads them within the same
	/// call, so they only hold the latest call's candidates.
	/// </summary>
	static public List<int> hren = new List<int>();
	static public List<Vector3> pasas = new List<Vector3>();
	static public List<float> zivas = new List<float>();
	static public List<Vector3> nasas = new List<Vector3>();

	 /// <summary>
	 /// Start position, restored by a mouse click.
	 /// </summary>
	 private Vector3 dolli;
     public int plo;

    void OnMouseDown () {
    	transform.position = dolli;
    	pasa = dolli;
    	kuda = 0;
    	// Resetting plo restarts the 160-frame wait before movement resumes.
    	kabo ();
    	plo = 0;
    }
  
void Start () {
dolli = transform.position;
plo = 0;
iwil = 0;

nvmnd = Random.Range(0, 2);
nvmnd = 1;

stopi = 0;
ims = 0;

kuda = 0;
mizda = 0;
lavi = 0;

pasa = transform.position;
print(pasa.x + "!!!!!!!!!!");

kabo ();


}

public void kubi () {
iwil = 0;
gobi = 0;
}


	void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.tag == "koku") {
	if (nvmnd == 1 && gobi == 0) {
		// Both branches give the same pause of 10 to 149 frames, since the upper bound of the int
		// Random.Range is excluded.
		if (collision.gameObject.transform.position.y == transform.position.y) stopi = Random.Range(10, 150); else stopi = Random.Range(10, 150);
	}
		}
		
		if (collision.gameObject.tag == "vegi") {
			stopi = Random.Range(10, 150);
		}
		
}
		
	void Update () {
	
	if (plo < 161) plo++;
	
	if (stopi > 0) stopi--;
	if (gobi > 0) gobi--;
	
	// A pause ending at 1 returns the object to the cell it left, and iwil makes kabo choose a new
	// direction at random.
	if (stopi == 1 && gobi == 0) {
	transform.position = pasa;
	iwil = 1;
	kuda = 0;
	kabo();
	}
	
	if (kuda > 0) {
	
	if (transform.position.y <= -1) {
	
	} else {
	if (stopi == 0) {
	
	if (plo > 160) {
kuda ++;
// If a step takes more than 300 frames, a new direction is chosen.
if (kuda > 300) {
	kuda = 0;
	kabo ();
}

if (anal == 1) {

// At 0.03 per frame a one-unit step takes about 34 frames: with ziva 2, x reaches 2.99 after 33
// frames and 3.02 after 34, which fails the test below.
transform.position = new Vector3(transform.position.x + 0.03f, transform.position.y, transform.position.z);
transform.rotation = new Quaternion(transform.rotation.x, -0.01f, transform.rotation.z, transform.rotation.w);
transform.rotation = new Quaternion(transform.rotation.x, 0.99f, transform.rotation.z, transform.rotation.w);

// ziva is the axis value of the cell being left, so moving on once the object passes ziva plus or
// minus 1 means it has crossed a full cell.
if (transform.position.x < ziva + 1) {
} else {
	transform.position = nasa;
	kubi ();
	pasa = nasa;
kuda = 0;
kabo ();

}
}

if (anal == 2) {

transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.03f);

transform.rotation = new Quaternion(transform.rotation.x, 1.8f, transform.rotation.z, transform.rotation.w);

if (transform.position.z > ziva - 1) {
} else {
kubi ();
	transform.position = nasa;
	pasa = nasa;
kuda = 0;
kabo ();
}
}

if (anal == 3) {

transform.position = new Vector3(transform.position.x - 0.03f, transform.position.y, transform.position.z);

transform.rotation = new Quaternion(transform.rotation.x, -0.01f, transform.rotation.z, transform.rotation.w);

transform.rotation = new Quaternion(transform.rotation.x, -0.99f, transform.rotation.z, transform.rotation.w);


if (transform.position.x > ziva - 1) {
} else {
kubi ();
	transform.position = nasa;
	pasa = nasa;
kuda = 0;
kabo ();
}
}

if (anal == 4) {
transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.03f);
transform.rotation = new Quaternion(transform.rotation.x, 0, transform.rotation.z, transform.rotation.w);

if (transform.position.z < ziva + 1) {
} else {
	kubi ();
	transform.position = nasa;
	pasa = nasa;
kuda = 0;
kabo ();
}
}

if (anal == 5) {
transform.position = new Vector3(transform.position.x, transform.position.y - 0.03f, transform.position.z);
transform.rotation = new Quaternion(transform.rotation.x, -0.01f, transform.rotation.z, transform.rotation.w);

if (transform.position.y > ziva - 1) {
} else {
	kubi ();
 	transform.position = nasa;
pasa = nasa;
kuda = 0;
kabo ();
}
}

// Dropping below y 0 removes the object.
if (transform.position.y >= 0) {
} else {
	kubi ();
Destroy(this.gameObject);
}

}
}	


}

}
}



	 void kabo () {
		hren.Clear();
		
		pasas.Clear();
		zivas.Clear();
		nasas.Clear();

		mizda = 0;
		lavi = 0;
			
		// Directions 1 to 4 are +x, -z, -x and +z, and a neighbour cell is a candidate when it is
		// missing from add.playerInventory.
		int xPlusIndex = add.playerInventory.IndexOf (new Vector3(pasa.x + 1, pasa.y, pasa.z));
		if (xPlusIndex < 0) { hren.Add (1);
		pasas.Add (pasa);
		zivas.Add (pasa.x);
		nasas.Add (new Vector3(pasa.x + 1, pasa.y, pasa.z)); }
		
		int zMinusIndex = add.playerInventory.IndexOf (new Vector3(pasa.x, pasa.y, pasa.z - 1));
		if (zMinusIndex < 0) { 
		
				hren.Add (2);
		pasas.Add (pasa);
		zivas.Add (pasa.z);
		nasas.Add (new Vector3(pasa.x, pasa.y, pasa.z - 1)); }
	
		int xMinusIndex = add.playerInventory.IndexOf (new Vector3(pasa.x - 1, pasa.y, pasa.z));
		if (xMinusIndex < 0) { hren.Add (3);
		pasas.Add (pasa);
		zivas.Add (pasa.x);
		nasas.Add (new Vector3(pasa.x - 1, pasa.y, pasa.z)); }
			
		int zPlusIndex = add.playerInventory.IndexOf (new Vector3(pasa.x, pasa.y, pasa.z + 1));
		if (zPlusIndex < 0) { hren.Add (4);
		pasas.Add (pasa);
		zivas.Add (pasa.z);
		nasas.Add (new Vector3(pasa.x, pasa.y, pasa.z + 1)); }
			
		// This check uses the current transform, not pasa, and a free cell below replaces every
		// other candidate, so the object falls.
		int belowIndex = add.playerInventory.IndexOf (new Vector3(transform.position.x, transform.position.y - 1, transform.position.z));
		if (belowIndex < 0) { 
		hren.Clear();
		pasas.Clear();
		zivas.Clear();
		nasas.Clear();
		hren.Add (5);
		pasas.Add (pasa);
		zivas.Add (pasa.y);
		nasas.Add (new Vector3(pasa.x, pasa.y - 1, pasa.z)); }

koko = 0;
ims = 0;

foreach (int vas in hren) { koko++;

	if (hren[koko - 1] == anal) ims = 1;
}

if (koko > 0) {
	

	if (ims == 0) randa = Random.Range(0, koko);
	
	if (randa > koko - 1) randa = Random.Range (0, koko);

	// randa keeps its index from the last call, so the current direction stays only when the same
	// index still holds it; otherwise a random pick is made.
	if (anal != hren[randa]) randa = Random.Range (0, koko);

	anal = hren[randa];
	pasa = pasas[randa];
		nasa = nasas[randa];
		ziva = zivas[randa];
	} else kubi ();
	


	
	if (koko > 0) kuda = 1;
	
	if (mizda > 0) kuda = 0;

	
if (iwil == 1) {
randa = Random.Range(0, koko);
	
anal = hren[randa];
pasa = pasas[randa];
nasa = nasas[randa];	
ziva = zivas[randa];
}
}
}
