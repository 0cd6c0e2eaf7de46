/*
 * Mirrors the kalo value of the add component on Aos into saka's Text. puki raises that value by
 * one and refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class dwnpee: MonoBehaviour {
	public GameObject saka;
	public int tmp;
	public GameObject Aos;
	public void Start() {
		tmp = 0;
		// Shows kalo as text at start.
		saka.GetComponent<Text>().text = ((Aos.GetComponent(typeof(@add)) as @add)).kalo.ToString();
	}

	public void puki() {
		// The new value must stay below 100, so 98 becomes 99, and 99 stays 99.
		if (((Aos.GetComponent(typeof(@add)) as @add)).kalo + 1 < 100) ((Aos.GetComponent(typeof(@add)) as @add)).kalo = ((Aos.GetComponent(typeof(@add)) as @add)).kalo + 1;

		saka.GetComponent<Text>().text = ((Aos.GetComponent(typeof(@add)) as @add)).kalo.ToString();

	}
}
