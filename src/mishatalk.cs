/*
 * Moves an object one grid unit at a time through open cells, judged against the positions listed
 * in @add.playerInventory. kabo gathers the open moves from pasa, picks one, and stores its
 * direction code in anal, its target cell in nasa and its start coordinate on the moving axis in
 * ziva. Update slides the transform 0.03 per frame until it passes ziva by one unit, snaps to nasa
 * and calls kabo again. Trigger contacts pause the walk through stopi, and a mouse press or
 * release returns the object to the position it had at Start.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class mishatalk : MonoBehaviour
{
	public GameObject BB;

	public GameObject trgt;

	public GameObject cloner;

	public Vector3 pasa;

	public Vector3 nasa;

	/// <summary>
	/// hren, pasas, zivas and nasas are parallel, so index i of each describes one candidate move.
	/// Being static they are shared by every instance, and each kabo call clears, refills and reads
	/// them before returning.
	/// </summary>
	[NonSerialized]
	public static List<int> hren = new List<int>();

	/// <summary>
	/// anal is the chosen direction code: 1 is +x, 2 is -z, 3 is -x, 4 is +z and 5 is a drop of one
	/// unit in y.
	/// </summary>
	public int anal;

	/// <summary>
	/// kuda is 0 while no move is active; kabo sets it to 1 when a move is found, and Update counts
	/// it up as a timeout.
	/// </summary>
	public int kuda;

	public int randa;

	public float ziva;

	[NonSerialized]
	public static List<Vector3> pasas = new List<Vector3>();

	public int mizda;

	public int lavi;

	public int ims;

	public int koko;

	[NonSerialized]
	public static List<float> zivas = new List<float>();

	public GameObject clonelo;

	public int stopi;

	public Animator anim;

	public GameObject kag;

	public int nvmnd;

	public int iwil;

	public int gobi;

	private Vector3 dolli;

	public int plo;

	[NonSerialized]
	public static List<Vector3> nasas = new List<Vector3>();

	public virtual void OnMouseDown()
	{
		transform.position = dolli;
		pasa = dolli;
		kuda = 0;
		kabo();
		// Resetting plo restarts the 160-frame wait that Update observes before moving again.
		plo = 0;
	}

	public virtual void OnMouseUp()
	{
		transform.position = dolli;
		pasa = dolli;
		kuda = 0;
		kabo();
		plo = 0;
	}

	public virtual void Start()
	{
		dolli = transform.position;
		plo = 0;
		iwil = 0;
		nvmnd = UnityEngine.Random.Range(0, 2);
		nvmnd = 1;
		stopi = 0;
		ims = 0;
		kuda = 0;
		mizda = 0;
		lavi = 0;
		pasa = transform.position;
		print(pasa.x + "!!!!!!!!!!");
		kabo();
	}

	public virtual void kubi()
	{
		iwil = 0;
		gobi = 0;
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		// A koku contact pauses only while nvmnd is 1 and gobi is 0; Random.Range with int
		// arguments excludes the maximum, so pauses last 10 to 149 frames.
		if (collision.gameObject.tag == "koku" && nvmnd == 1 && gobi == 0)
		{
			if (collision.gameObject.transform.position.y == transform.position.y)
			{
				stopi = UnityEngine.Random.Range(10, 150);
				kag.GetComponent<Animator>().speed = 0f;
			}
			else
			{
				stopi = UnityEngine.Random.Range(10, 150);
			}
		}
		if (collision.gameObject.tag == "vegi")
		{
			stopi = UnityEngine.Random.Range(10, 150);
		}
	}

	public virtual void Update()
	{
		// plo stops at 161, so movement resumes only once plo passes 160.
		if (plo < 161)
		{
			plo++;
		}
		if (stopi > 0)
		{
			stopi--;
		}
		if (gobi > 0)
		{
			gobi--;
		}
		// On the last frame of a pause the animation restarts, the object snaps back to pasa, the
		// cell it was leaving, and iwil makes kabo pick a fresh random direction.
		if (stopi == 1 && gobi == 0)
		{
			kag.GetComponent<Animator>().Play("moove", -1, 0f);
			kag.GetComponent<Animator>().speed = 1f;
			transform.position = pasa;
			iwil = 1;
			kuda = 0;
			kabo();
		}
		if (kuda <= 0)
		{
			return;
		}
		if (transform.position.y <= -1 || stopi != 0 || plo <= 160)
		{
			return;
		}
		kuda++;
		if (kuda > 300)
		{
			kuda = 0;
			kabo();
		}
		// Example for direction 1: with ziva 3, x grows by 0.03 per frame and reaches 4 after
		// about 34 frames, then the object snaps to nasa and replans.
		if (anal == 1)
		{
			Vector3 position = transform.position;
			position.x = transform.position.x + 0.03f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = -0.01f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.y = 0.99f;
			transform.rotation = rotation;
			if (transform.position.x >= ziva + 1f)
			{
				transform.position = nasa;
				kubi();
				pasa = nasa;
				kuda = 0;
				kabo();
			}
		}
		if (anal == 2)
		{
			Vector3 position = transform.position;
			position.z = transform.position.z - 0.03f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = 1.8f;
			transform.rotation = rotation;
			if (transform.position.z <= ziva - 1f)
			{
				kubi();
				transform.position = nasa;
				pasa = nasa;
				kuda = 0;
				kabo();
			}
		}
		if (anal == 3)
		{
			Vector3 position = transform.position;
			position.x = transform.position.x - 0.03f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = -0.01f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.y = -0.99f;
			transform.rotation = rotation;
			if (transform.position.x <= ziva - 1f)
			{
				kubi();
				transform.position = nasa;
				pasa = nasa;
				kuda = 0;
				kabo();
			}
		}
		if (anal == 4)
		{
			Vector3 position = transform.position;
			position.z = transform.position.z + 0.03f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = 0f;
			transform.rotation = rotation;
			if (transform.position.z >= ziva + 1f)
			{
				kubi();
				transform.position = nasa;
				pasa = nasa;
				kuda = 0;
				kabo();
			}
		}
		if (anal == 5)
		{
			Vector3 position = transform.position;
			position.y = transform.position.y - 0.03f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = -0.01f;
			transform.rotation = rotation;
			if (transform.position.y <= ziva - 1f)
			{
				kubi();
				transform.position = nasa;
				pasa = nasa;
				kuda = 0;
				kabo();
			}
		}
		if (transform.position.y < 0)
		{
			kubi();
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void kabo()
	{
		hren.Clear();
		pasas.Clear();
		zivas.Clear();
		nasas.Clear();
		mizda = 0;
		lavi = 0;
		int xPlusIndex = @add.playerInventory.IndexOf(new Vector3(pasa.x + 1, pasa.y, pasa.z));
		if (xPlusIndex < 0)
		{
			hren.Add(1);
			pasas.Add(pasa);
			zivas.Add(pasa.x);
			nasas.Add(new Vector3(pasa.x + 1, pasa.y, pasa.z));
		}
		else if (@add.types[xPlusIndex] == 162)
		{
			hren.Add(1);
			pasas.Add(pasa);
			zivas.Add(pasa.x);
			nasas.Add(new Vector3(pasa.x + 1, pasa.y, pasa.z));
		}
		int zMinusIndex = @add.playerInventory.IndexOf(new Vector3(pasa.x, pasa.y, pasa.z - 1));
		if (zMinusIndex < 0)
		{
			hren.Add(2);
			pasas.Add(pasa);
			zivas.Add(pasa.z);
			nasas.Add(new Vector3(pasa.x, pasa.y, pasa.z - 1));
		}
		else if (@add.types[zMinusIndex] == 162)
		{
			hren.Add(2);
			pasas.Add(pasa);
			zivas.Add(pasa.z);
			nasas.Add(new Vector3(pasa.x, pasa.y, pasa.z - 1));
		}
		int xMinusIndex = @add.playerInventory.IndexOf(new Vector3(pasa.x - 1, pasa.y, pasa.z));
		if (xMinusIndex < 0)
		{
			hren.Add(3);
			pasas.Add(pasa);
			zivas.Add(pasa.x);
			nasas.Add(new Vector3(pasa.x - 1, pasa.y, pasa.z));
		}
		else if (@add.types[xMinusIndex] == 162)
		{
			hren.Add(3);
			pasas.Add(pasa);
			zivas.Add(pasa.x);
			nasas.Add(new Vector3(pasa.x - 1, pasa.y, pasa.z));
		}
		int zPlusIndex = @add.playerInventory.IndexOf(new Vector3(pasa.x, pasa.y, pasa.z + 1));
		if (zPlusIndex < 0)
		{
			hren.Add(4);
			pasas.Add(pasa);
			zivas.Add(pasa.z);
			nasas.Add(new Vector3(pasa.x, pasa.y, pasa.z + 1));
		}
		else if (@add.types[zPlusIndex] == 162)
		{
			hren.Add(4);
			pasas.Add(pasa);
			zivas.Add(pasa.z);
			nasas.Add(new Vector3(pasa.x, pasa.y, pasa.z + 1));
		}
		// The cell below is tested from transform.position rather than pasa; if it is open, every
		// horizontal option is discarded and a one-unit drop becomes the only move.
		int belowIndex = @add.playerInventory.IndexOf(new Vector3(transform.position.x, transform.position.y - 1, transform.position.z));
		if (belowIndex < 0)
		{
			hren.Clear();
			pasas.Clear();
			zivas.Clear();
			nasas.Clear();
			hren.Add(5);
			pasas.Add(pasa);
			zivas.Add(pasa.y);
			nasas.Add(new Vector3(pasa.x, pasa.y - 1, pasa.z));
		}
		else if (@add.types[belowIndex] == 162)
		{
			hren.Clear();
			pasas.Clear();
			zivas.Clear();
			nasas.Clear();
			hren.Add(5);
			pasas.Add(pasa);
			zivas.Add(pasa.y);
			nasas.Add(new Vector3(pasa.x, pasa.y - 1, pasa.z));
		}
		koko = 0;
		ims = 0;
		foreach (int direction in hren)
		{
			koko++;
			if (hren[koko - 1] == anal)
			{
				ims = 1;
			}
		}
		// A new random index is drawn when anal is absent, when randa is out of range, or when it
		// points at another code, so the current direction is kept only if randa still indexes it.
		// Example: options [1,3,4], anal 3, randa 1 keeps moving in -x.
		if (koko > 0)
		{
			if (ims == 0)
			{
				randa = UnityEngine.Random.Range(0, koko);
			}
			if (randa > koko - 1)
			{
				randa = UnityEngine.Random.Range(0, koko);
			}
			if (anal != hren[randa])
			{
				randa = UnityEngine.Random.Range(0, koko);
			}
			anal = hren[randa];
			pasa = pasas[randa];
			nasa = nasas[randa];
			ziva = zivas[randa];
		}
		else
		{
			kubi();
		}
		if (koko > 0)
		{
			kuda = 1;
		}
		if (mizda > 0)
		{
			kuda = 0;
		}
		// After a pause, iwil forces one more random pick that ignores the straight-ahead
		// preference.
		if (iwil == 1)
		{
			randa = UnityEngine.Random.Range(0, koko);
			anal = hren[randa];
			pasa = pasas[randa];
			nasa = nasas[randa];
			ziva = zivas[randa];
		}
	}

	public virtual void Main()
	{
	}
}
