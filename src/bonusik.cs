/*
 * Pickup trigger: when an object tagged "Player" enters, it moves Ao to one unit below the pickup,
 * raises the shared ReserveUsed count on Aos's add component, plays a random clip and removes
 * itself. It then counts entries equal to 162 in add.types as the total to collect and shows "used
 * / total" in saka's Text. Once the two match, it plays the win clip, sets winna, stores all
 * "clone"-tagged objects in respawns and zeroes diec.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class bonusik : MonoBehaviour
{
    public AudioClip caca;
    public AudioClip cacal;
    public AudioClip wana;
    public AudioSource Audio;
    public GUIText targetGuiText;
    public GameObject saka;
    public GameObject Ao;
    public GameObject Aos;
    public int randa = 0;
    public int i = 0;
    public int ci = 0;

    public void Start()
    {
        saka.GetComponent<Text>().text = " - " + Aos.GetComponent<add>().ReserveUsed;
    }

    public void Update()
    {
    }

    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Ao.transform.position = gameObject.transform.position;

            Vector3 position = Ao.transform.position;
            position.y = Ao.transform.position.y - 1;
            Ao.transform.position = position;

            Aos.GetComponent<add>().ReserveUsed++;

            // The integer overload of Random.Range excludes its upper bound, so randa is 0 or 1
            // and exactly one of the two clips plays.
            randa = UnityEngine.Random.Range(0, 2);
            if (randa == 1) Audio.PlayOneShot(caca);
            if (randa == 0) Audio.PlayOneShot(cacal);

            // Unity defers Destroy to the end of the frame, so the counting and label updates
            // below still run.
            Destroy(gameObject);

            i = -1;
            ci = 0;
            // Each entry equal to 162 adds one to ci, so ci is the total to collect. Three such
            // entries give ci = 3.
            foreach (int a in add.types)
            {
                ++i;
                if (a == 162) ++ci;
            }

            print(randa + " ///");

            saka.GetComponent<Text>().text = " - " + Aos.GetComponent<add>().ReserveUsed + " / " + ci;

            // With ci = 3, the third pickup makes ReserveUsed 3, and the label is replaced by the
            // completion text.
            if (ci == Aos.GetComponent<add>().ReserveUsed)
            {
                Audio.PlayOneShot(wana);
                Aos.GetComponent<add>().winna = 1;
                saka.GetComponent<Text>().text = " All CoLlEcTed! ";
                Aos.GetComponent<add>().respawns = GameObject.FindGameObjectsWithTag("clone");
                Aos.GetComponent<add>().diec = 0;
            }
        }
    }
}
