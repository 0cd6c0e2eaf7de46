/*
 * Each frame, moves sxl and syl one unit toward the player's x and z. It also counts frames in
 * opti and snapshots the player position on frame 1. Once more than 30 frames have passed and the
 * player has moved since that snapshot, it restarts the count and toggles the renderer of every
 * clone-tagged object: hidden beyond 100 units from the player, shown within. While the player
 * stays still, the check repeats every frame.
 */
using UnityEngine;

public class hidescript: MonoBehaviour {
	public GameObject[] respawns;
	public GameObject _player;
	public int opti;
	public int[] xl;
	public int[] yl;
	public int sxl;
	public int syl;
	public Vector3 pPosition;
	public void Start() {
		_player = GameObject.FindGameObjectWithTag("Player");
		opti = 0;
	}
	public void Update() {
		// Example: with sxl at 0 and player x at 2.5, sxl goes 1, 2, 3, then alternates between 2
		// and 3.
		if (_player.transform.position.x > sxl) sxl++;
		if (_player.transform.position.x < sxl) sxl--;
		if (_player.transform.position.z > syl) syl++;
		if (_player.transform.position.z < syl) syl--;
		opti++;
		if (opti == 1) pPosition = _player.transform.position;
		if (opti > 30) {
			if (pPosition != _player.transform.position) {
				opti = 0;
				respawns = GameObject.FindGameObjectsWithTag("clone");
				int num = 0;
				GameObject[] array = respawns;
				int length = array.Length;
				while (num < length)
				{
					GameObject gameObject2 = array[num];
					if (Vector3.Distance(gameObject2.transform.position, _player.transform.position) > 100) {
						if (gameObject2.GetComponent<Renderer>().enabled) {
							gameObject2.GetComponent<Renderer>().enabled = false;
						}
					} else if (!gameObject2.GetComponent<Renderer>().enabled) {
						gameObject2.GetComponent<Renderer>().enabled = true;
					}
					num++;
				}
			}
		}
	}
}
