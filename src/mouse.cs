/*
 * Lets a grid block react to the mouse and update shared state in @add, reached through the @add
 * component on BB. A left press records this block's position in seeamu, and a left release
 * completes only on the block whose position still matches seeamu, so pressing one block and
 * releasing over another does nothing. A completed release sets spawn and view fields and places
 * marker objects beside free neighbours. A right click removes this block from
 * @add.playerInventory and @add.types and destroys it.
 */
using System;

using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityScript.Lang;

[Serializable]
public class mouse : MonoBehaviour
{
	public GameObject seeamuobj;

	public GameObject kno;

	public GameObject Upper;

	public GameObject One;

	public GameObject Two;

	public GameObject Three;

	public GameObject Four;

	public int trr;

	public int once;

	public GameObject Fo;

	public GameObject Ao;

	public GameObject Co;

	public GameObject BB;

	public GameObject FF;

	public ParticleEmitter particleEmitter;

	public GameObject cheo;

	public GameObject _player;

	public Transform _target;

	public Transform amu;

	public Vector3 trana;

	public int ss;

	public int adds;

	public int saz;

	public int taz;

	public float adax;

	public float aday;

	public float adaz;

	public int tama;

	public int onme;

	public int neo;

	public int pzaa;

	public int timee;

	public int plas;

	public int clicka;

	public int clickd;

	public virtual void Start()
	{
		// trana keeps the original scale, restored on each completed click.
		trana = transform.localScale;
		cheo = GameObject.FindGameObjectWithTag("zadi");
		_player = GameObject.FindGameObjectWithTag("Player");
		kno = GameObject.FindGameObjectWithTag("scroll");
		// Start expects objects tagged Player and zadi to exist, since _player.transform is read
		// here and cheo is read by later clicks.
		_target = _player.transform;
	}

	public virtual void OnMouseDown()
	{
		// IsPointerOverGameObject is true over UI elements, so presses landing on UI are ignored.
		if (!EventSystem.current.IsPointerOverGameObject())
		{
			((@add)BB.GetComponent(typeof(@add))).seeamu = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
			clicka = 1;
			kno = GameObject.FindGameObjectWithTag("scroll");
			// kno is looked up again on each press, so a scroll-tagged object created or destroyed
			// since Start is noticed.
			if (kno == null && cheo.transform.position == new Vector3(-1000f, -1000f, -1000f))
			{
				pzaa++;
				print(timee + " " + pzaa);
				Fo.transform.position = BB.transform.position;
				Upper.transform.position = new Vector3(-1000f, -1000f, -1000f);
				One.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Two.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Three.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Four.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Ao.transform.position = new Vector3(-1000f, -1000f, -1000f);
			}
		}
	}

	public virtual void OnMouseUp()
	{
		pzaa++;
		// clicka, set only by a press that passed the UI check, must be 1, so a release without a
		// matching press is ignored; a UI element holding selection also blocks it.
		if (!(EventSystem.current.currentSelectedGameObject != null) && !EventSystem.current.IsPointerOverGameObject() && clicka == 1)
		{
			if (((@add)BB.GetComponent(typeof(@add))).seeamu == new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z))
			{
				// onme is 1 only while the pointer is over this block, so releasing after leaving
				// it does nothing.
				if (onme == 1)
				{
					((@add)BB.GetComponent(typeof(@add))).SpawnX = (int)gameObject.transform.position.x;
					((@add)BB.GetComponent(typeof(@add))).SpawnZ = (int)gameObject.transform.position.z;
					// Clearing clicka stops the same press from completing twice.
					clicka = 0;
					transform.localScale = trana;
					((@add)BB.GetComponent(typeof(@add))).ViewObject = gameObject;
					// Markers are placed only when the player is at least one unit away and cheo
					// is not at (-100,-100,-100).
					if (!(Vector3.Distance(transform.position, _player.transform.position) < 1f) && !(cheo.transform.position == new Vector3(-100f, -100f, -100f)))
					{
						trr++;
						((@add)BB.GetComponent(typeof(@add))).ViewOffset = transform.position;
						// Markers show only for blocks not tagged dor, and only when SlowFactor equals 4.
						if (!(tag == "dor") && !(((@add)BB.GetComponent(typeof(@add))).SlowFactor != 4))
						{
							// Each marker starts at BB's position and moves next to this block
							// only if that neighbour has no entry in playerInventory.
							Ao.transform.position = gameObject.transform.position;
							One.transform.position = BB.transform.position;
							Two.transform.position = BB.transform.position;
							Three.transform.position = BB.transform.position;
							Four.transform.position = BB.transform.position;
							Upper.transform.position = BB.transform.position;
							tama = 0;
							neo = 0;
							@add.posa = gameObject.transform.position;
							// Ao goes one unit above when that cell is free, otherwise back to BB.
							int aboveIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z));
							if (aboveIndex < 0)
							{
								Ao.transform.position = gameObject.transform.position;
								Vector3 position = Ao.transform.position;
								position.y = gameObject.transform.position.y + 1;
								Ao.transform.position = position;
							}
							else
							{
								Ao.transform.position = BB.transform.position;
							}
							// One, Two, Three and Four check +x, -z, -x and +z, and Upper checks
							// the cell below; neo becomes 1 when any of these is free. Example: at
							// (4,1,7) with only (5,1,7) filled, One stays at BB and Two goes to
							// (4,1,6).
							int xPlusIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y, gameObject.transform.position.z));
							if (xPlusIndex < 0)
							{
								One.transform.position = gameObject.transform.position;
								Vector3 position = One.transform.position;
								position.x = gameObject.transform.position.x + 1;
								One.transform.position = position;
								neo = 1;
							}
							int zMinusIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 1));
							if (zMinusIndex < 0)
							{
								Two.transform.position = gameObject.transform.position;
								Vector3 position = Two.transform.position;
								position.x = gameObject.transform.position.x;
								Two.transform.position = position;
								position = Two.transform.position;
								position.z = gameObject.transform.position.z - 1;
								Two.transform.position = position;
								neo = 1;
							}
							int xMinusIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y, gameObject.transform.position.z));
							if (xMinusIndex < 0)
							{
								Three.transform.position = gameObject.transform.position;
								Vector3 position = Three.transform.position;
								position.x = gameObject.transform.position.x - 1;
								Three.transform.position = position;
								position = Three.transform.position;
								position.z = gameObject.transform.position.z;
								Three.transform.position = position;
								neo = 1;
							}
							int zPlusIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 1));
							if (zPlusIndex < 0)
							{
								Four.transform.position = gameObject.transform.position;
								Vector3 position = Four.transform.position;
								position.x = gameObject.transform.position.x;
								Four.transform.position = position;
								position = Four.transform.position;
								position.z = gameObject.transform.position.z + 1;
								Four.transform.position = position;
								neo = 1;
							}
							int belowIndex = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, gameObject.transform.position.z));
							if (belowIndex < 0)
							{
								Upper.transform.position = gameObject.transform.position;
								Vector3 position = Upper.transform.position;
								position.y = gameObject.transform.position.y - 1;
								Upper.transform.position = position;
								neo = 1;
							}
						}
					}
				}
				plas = 0;
			}
		}
	}

	public virtual void OnMouseOver()
	{
		// Right press and release must both happen while the pointer stays over the block;
		// OnMouseExit clears clickd, so leaving cancels it.
		if (Input.GetMouseButtonDown(1))
		{
			clickd = 1;
		}
		if (clickd == 1 && Input.GetMouseButtonUp(1))
		{
			((@add)BB.GetComponent(typeof(@add))).Explode.transform.position = gameObject.transform.position;
			// Explode ends up one unit below this block's position.
			Vector3 position = ((@add)BB.GetComponent(typeof(@add))).Explode.transform.position;
			position.y = gameObject.transform.position.y - 1;
			((@add)BB.GetComponent(typeof(@add))).Explode.transform.position = position;
			ss = 1;
			if (@add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z)) > 0)
			{
				int index = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
				// Removing the same index from both lists keeps playerInventory and types aligned,
				// which kabo in mishatalk relies on when it reads types by a playerInventory
				// index.
				@add.playerInventory.RemoveAt(index);
				@add.types.RemoveAt(index);
				UnityEngine.Object.Destroy(gameObject);
				// Destroy takes effect at the end of the frame, so this block's transform can
				// still be read here; a dor block also removes the entry one unit above it.
				if (tag == "dor")
				{
					index = @add.playerInventory.IndexOf(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z));
					@add.playerInventory.RemoveAt(index);
					@add.types.RemoveAt(index);
				}
				// All markers are parked at (-1000,-1000,-1000) after a removal.
				One.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Two.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Three.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Four.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Upper.transform.position = new Vector3(-1000f, -1000f, -1000f);
				Ao.transform.position = new Vector3(-1000f, -1000f, -1000f);
			}
		}
	}

	public virtual void OnMouseEnter()
	{
		onme = 1;
	}

	public virtual void OnMouseExit()
	{
		onme = 0;
		clickd = 0;
	}

	public virtual void Main()
	{
		((@add)BB.GetComponent(typeof(@add))).NoFlag = 0;
	}
}
