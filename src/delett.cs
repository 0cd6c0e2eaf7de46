using UnityEngine;

public class delett: MonoBehaviour {
	public GameObject kubi;
	public GameObject BB;
	public GameObject seeamuobj;
	public GameObject Upper;
	public GameObject One;
	public GameObject Two;
	public GameObject Three;
	public GameObject Four;
	public GameObject Ao;
	public void Start() {
	}
	public void Update() {
	}
	/// <summary>
	/// Deletes the selected block when NoFlag is 0: moves the Explode effect one unit below it,
	/// removes its entries from both parallel lists at the same index, destroys it and parks the
	/// helper objects out of view.
	/// </summary>
	public void zae() {
		if ((BB.GetComponent(typeof(@add)) as @add).NoFlag == 0) {
			seeamuobj = (BB.GetComponent(typeof(@add)) as @add).ViewObject;
			if (null != seeamuobj) {
				(BB.GetComponent(typeof(@add)) as @add).Explode.transform.position = seeamuobj.transform.position;
				Vector3 position = (BB.GetComponent(typeof(@add)) as @add).Explode.transform.position;
				// The effect is written back through a copy because Transform.position cannot be
				// changed one axis at a time.
				position.y = seeamuobj.transform.position.y - 1;
				(BB.GetComponent(typeof(@add)) as @add).Explode.transform.position = position;
				// The lookup uses exact position equality, so a block whose recorded position
				// differs in any component is not deleted.
				if (@add.playerInventory.IndexOf(new Vector3(seeamuobj.transform.position.x, seeamuobj.transform.position.y, seeamuobj.transform.position.z)) > -1) {
					int index = @add.playerInventory.IndexOf(new Vector3(seeamuobj.transform.position.x, seeamuobj.transform.position.y, seeamuobj.transform.position.z));
					@add.playerInventory.RemoveAt(index);
					@add.types.RemoveAt(index);
					// Destroy takes effect at the end of the frame, so seeamuobj's transform is
					// still readable in the lines below.
					Destroy(seeamuobj);
					if (this.tag == "dor") {
						// For a "dor" tag the entry one unit above is also removed, when one is recorded.
						int index2 = @add.playerInventory.IndexOf(new Vector3(seeamuobj.transform.position.x, seeamuobj.transform.position.y + 1, seeamuobj.transform.position.z));
						if (index2 > -1) {
							@add.playerInventory.RemoveAt(index2);
							@add.types.RemoveAt(index2);
						}
					}
					// Moving these objects to -1000 on every axis puts them far out of view
					// instead of deactivating them.
					One.transform.position = new Vector3(-1000, -1000, -1000);
					Two.transform.position = new Vector3(-1000, -1000, -1000);
					Three.transform.position = new Vector3(-1000, -1000, -1000);
					Four.transform.position = new Vector3(-1000, -1000, -1000);
					Upper.transform.position = new Vector3(-1000, -1000, -1000);
					Ao.transform.position = new Vector3(-1000, -1000, -1000);
				}
			}
		}
	}
}
