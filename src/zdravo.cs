/*
 * Collectible that the player picks up by touching it: it raises the klop counter on the add
 * component of Aos, shows the new count in the saka Text, moves Ao to one unit below its own
 * position, plays one of two clips and destroys itself.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class zdravo : MonoBehaviour
{
    public UnityEngine.GUIText targetGuiText;
    public UnityEngine.AudioClip caca;
    public UnityEngine.AudioClip cacal;
    public UnityEngine.AudioSource Audio;
    public int randa;
    public UnityEngine.GameObject saka;
    public UnityEngine.GameObject Ao;
    public UnityEngine.GameObject Aos;
    public virtual void  Start ()
    {
        // Shows the count at start so the label matches klop before any pickup.
        saka.GetComponent<Text>().text = " - " + ((add) Aos.GetComponent(typeof(add))).klop;
    }
    
    public virtual void  Update ()
    {}
    
    public virtual void  OnTriggerEnter ( UnityEngine.Collider collision )
    {
        if (collision.gameObject.tag == "Player")
        {
            Ao.transform.position = this.gameObject.transform.position;
            UnityEngine.Vector3 pos = Ao.transform.position;
            pos.y = Ao.transform.position.y -
                1;
            Ao.transform.position = pos;
            ((add) Aos.GetComponent(typeof(add))).klop = ((add) Aos.GetComponent(typeof(add))).klop + 1;
            saka.GetComponent<Text>().text = " - " + ((add) Aos.GetComponent(typeof(add))).klop;
            // Random.Range with int bounds excludes 2, so exactly one of the two clips plays.
            randa = UnityEngine.Random.Range(0, 2);
            if (randa == 1)
            {
                Audio.PlayOneShot(caca);
            }
            if (randa == 0)
            {
                Audio.PlayOneShot(cacal);
            }
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void  Main ()
    {}
}
