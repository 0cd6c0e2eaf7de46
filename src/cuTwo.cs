/*
 * Places a copy of a chosen template object on this marker's spot when the pointer is over the
 * marker and E is pressed. The block type comes from the add component on BB. The matching
 * template is cloned, moved onto the marker, named and tagged. Its position and type are appended
 * to the shared static lists, which the delete routine later trims at one shared index. Each
 * placement attempt raises BB's counter and sends the marker back to BB's position, and a spot
 * already recorded in the list is skipped.
 */
using UnityEngine;

public class cuTwo: MonoBehaviour {
	/// <summary>
	/// Object carrying the add component: its TypeBox picks the template, its schet numbers the
	/// clones, and the marker returns to its position after each placement.
	/// </summary>
	public GameObject BB;
	/// <summary>
	/// Holds 1 while the mouse pointer is over this object's collider and 0 otherwise; Update acts
	/// only on 1.
	/// </summary>
	public int onme;
	/// <summary>
	/// Offsets added to the marker position on each axis. Update sets all three to 0 before
	/// placing, so clones land exactly on the marker.
	/// </summary>
	public float adax;
	public float aday;
	public float adaz;
	public void OnMouseOver() => onme = 1;
	public void OnMouseExit() => onme = 0;
	public void Start() {
	}
	public void Update() {
		// GetKeyDown is true only on the frame the key goes down, so holding E places one block,
		// not one per frame.
		if (onme == 1 && Input.GetKeyDown(KeyCode.E)) {
			// Looks up the marker's own position in the shared list; a non-negative index means a
			// block is already recorded there.
			int indexOf = @add.playerInventory.IndexOf(new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z));
			// Only an unrecorded spot is filled; for a recorded one nothing happens and the marker
			// stays put.
			if (indexOf < 0) {
				adax = 0;
				aday = 0;
				adaz = 0;
				// TypeBox chooses the template by scene name. Values 1 to 10 map to Cube, Cube1,
				// Cube2, Sphere, kva and Cube3 to Cube7, and 12 to 14 map to Cube8 to Cube10. For
				// 11 or any value outside 1 to 14 no branch runs, so nothing is cloned or
				// recorded, yet the counter still rises and the marker still moves back to BB.
				int TypeBox = (BB.GetComponent(typeof(@add)) as @add).TypeBox;
				if (TypeBox == 1) {
					// GameObject.Find returns only an active object with that exact name, so the
					// template must be active in the scene. The copy starts at the template's
					// position and rotation.
					GameObject gameObject = Instantiate(GameObject.Find("Cube"));
					// transform.position returns a copy of the struct, so each axis is changed on
					// a local copy and written back. Doing z, then x, then y gives the same result
					// as a single assignment. Example: a marker at (3, 1, -2) with zero offsets
					// puts the clone at (3, 1, -2).
					Vector3 position = gameObject.transform.position;
					position.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position;
					Vector3 position2 = gameObject.transform.position;
					position2.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position2;
					Vector3 position3 = gameObject.transform.position;
					position3.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position3;
					// The recorded position uses the same sum as the clone's position, so the
					// lookup above finds it on the next press. In the example the list gains (3,
					// 1, -2).
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					// types is appended in the same step, which keeps both lists index-aligned;
					// the delete routine removes entry i from each list together.
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					// schet is read before it is raised after the branch chain, so a block placed
					// while schet is 0 is named clone0, and each later block gets the next number.
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					// The clone tag is what the distance-based renderer toggling looks for with
					// FindGameObjectsWithTag.
					gameObject.tag = "clone";
				} else if (TypeBox == 2) {
					// Same steps as the TypeBox 1 branch, cloning the Cube1 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube1"));
					Vector3 position4 = gameObject.transform.position;
					position4.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position4;
					Vector3 position5 = gameObject.transform.position;
					position5.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position5;
					Vector3 position6 = gameObject.transform.position;
					position6.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position6;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 3) {
					// Same steps as the TypeBox 1 branch, cloning the Cube2 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube2"));
					Vector3 position7 = gameObject.transform.position;
					position7.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position7;
					Vector3 position8 = gameObject.transform.position;
					position8.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position8;
					Vector3 position9 = gameObject.transform.position;
					position9.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position9;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 4) {
					// Same steps as the TypeBox 1 branch, cloning the Sphere template.
					GameObject gameObject = Instantiate(GameObject.Find("Sphere"));
					Vector3 position10 = gameObject.transform.position;
					position10.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position10;
					Vector3 position11 = gameObject.transform.position;
					position11.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position11;
					Vector3 position12 = gameObject.transform.position;
					position12.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position12;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 5) {
					// Same steps as the TypeBox 1 branch, cloning the kva template.
					GameObject gameObject = Instantiate(GameObject.Find("kva"));
					Vector3 position13 = gameObject.transform.position;
					position13.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position13;
					Vector3 position14 = gameObject.transform.position;
					position14.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position14;
					Vector3 position15 = gameObject.transform.position;
					position15.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position15;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 6) {
					// Same steps as the TypeBox 1 branch, cloning the Cube3 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube3"));
					Vector3 position16 = gameObject.transform.position;
					position16.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position16;
					Vector3 position17 = gameObject.transform.position;
					position17.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position17;
					Vector3 position18 = gameObject.transform.position;
					position18.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position18;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 7) {
					// Same steps as the TypeBox 1 branch, cloning the Cube4 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube4"));
					Vector3 position19 = gameObject.transform.position;
					position19.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position19;
					Vector3 position20 = gameObject.transform.position;
					position20.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position20;
					Vector3 position21 = gameObject.transform.position;
					position21.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position21;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 8) {
					// Same steps as the TypeBox 1 branch, cloning the Cube5 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube5"));
					Vector3 position22 = gameObject.transform.position;
					position22.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position22;
					Vector3 position23 = gameObject.transform.position;
					position23.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position23;
					Vector3 position24 = gameObject.transform.position;
					position24.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position24;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 9) {
					// Same steps as the TypeBox 1 branch, cloning the Cube6 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube6"));
					Vector3 position25 = gameObject.transform.position;
					position25.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position25;
					Vector3 position26 = gameObject.transform.position;
					position26.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position26;
					Vector3 position27 = gameObject.transform.position;
					position27.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position27;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 10) {
					// Same steps as the TypeBox 1 branch, cloning the Cube7 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube7"));
					Vector3 position28 = gameObject.transform.position;
					position28.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position28;
					Vector3 position29 = gameObject.transform.position;
					position29.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position29;
					Vector3 position30 = gameObject.transform.position;
					position30.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position30;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 12) {
					// Same steps as the TypeBox 1 branch with the Cube8 template; no branch
					// handles value 11.
					GameObject gameObject = Instantiate(GameObject.Find("Cube8"));
					Vector3 position31 = gameObject.transform.position;
					position31.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position31;
					Vector3 position32 = gameObject.transform.position;
					position32.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position32;
					Vector3 position33 = gameObject.transform.position;
					position33.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position33;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 13) {
					// Same steps as the TypeBox 1 branch, cloning the Cube9 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube9"));
					Vector3 position34 = gameObject.transform.position;
					position34.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position34;
					Vector3 position35 = gameObject.transform.position;
					position35.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position35;
					Vector3 position36 = gameObject.transform.position;
					position36.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position36;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				} else if (TypeBox == 14) {
					// Same steps as the TypeBox 1 branch, cloning the Cube10 template.
					GameObject gameObject = Instantiate(GameObject.Find("Cube10"));
					Vector3 position37 = gameObject.transform.position;
					position37.z = this.gameObject.transform.position.z + adaz;
					gameObject.transform.position = position37;
					Vector3 position38 = gameObject.transform.position;
					position38.x = this.gameObject.transform.position.x + adax;
					gameObject.transform.position = position38;
					Vector3 position39 = gameObject.transform.position;
					position39.y = this.gameObject.transform.position.y + aday;
					gameObject.transform.position = position39;
					@add.playerInventory.Add(new Vector3(this.gameObject.transform.position.x + adax, this.gameObject.transform.position.y + aday, this.gameObject.transform.position.z + adaz));
					@add.types.Add((BB.GetComponent(typeof(@add)) as @add).TypeBox);
					gameObject.name = "clone" + (BB.GetComponent(typeof(@add)) as @add).schet;
					gameObject.tag = "clone";
				}
				(BB.GetComponent(typeof(@add)) as @add).schet = (BB.GetComponent(typeof(@add)) as @add).schet + 1;
				// By this point BB's counter has risen by one, even if no branch ran. Moving the
				// marker onto BB takes it off the spot it just filled.
				this.gameObject.transform.position = BB.transform.position;
			}
		}
	}
}
