/*
 * Holds audio and object references and counts tmp down by one each frame until it reaches zero.
 */
using UnityEngine;

public class grjachooo: MonoBehaviour {
	public AudioClip caca;
	public AudioClip cacasha;
	public AudioSource Audio;
	public GameObject cam;
	public GameObject saka;
	public int tmp;
	public GameObject Aos;
	public void Start() => tmp = 0;
	public void Update() {
		if (tmp > 0) tmp--;
	}
}
