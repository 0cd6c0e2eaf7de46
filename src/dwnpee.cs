using UnityEngine;
using UnityEngine.UI;

public class dwnpee: MonoBehaviour {
	public GameObject saka;
	public int tmp;
	public GameObject Aos;
	public void Start() {
		tmp = 0;
		// Concatenating with an empty string shows kalo as text at start.
		saka.GetComponent<Text>().text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, ((Aos.GetComponent(typeof(@add)) as @add)).kalo);
	}

	public void puki() {
		// kalo grows by one per call but stays at most 99: at 98 it becomes 99, at 99 it stays 99.
		if (((Aos.GetComponent(typeof(@add)) as @add)).kalo + 1 < 100) ((Aos.GetComponent(typeof(@add)) as @add)).kalo = ((Aos.GetComponent(typeof(@add)) as @add)).kalo + 1;

		saka.GetComponent<Text>().text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, ((Aos.GetComponent(typeof(@add)) as @add)).kalo);

	}
}
