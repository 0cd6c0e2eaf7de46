/*
 * Walks its object cell by cell across the x/z grid, avoiding cells listed in add.playerInventory,
 * while driving an Animator. kabo picks a random free neighbour of pasa, Update moves toward nasa
 * at 0.01 per frame with the zombe animation, and on arrival pasa advances and kabo runs again. It
 * never moves in y and adds nothing to add.playerInventory. A positive mizda turns on a standing
 * branch that only sets a facing and plays angry. Its static candidate lists belong to this class
 * and are shared by all its instances.
 */
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class zombcntrol : MonoBehaviour
{
    public UnityEngine.GameObject BB;
    public UnityEngine.GameObject trgt;
    public UnityEngine.Vector3 pasa;
    /// <summary>
    /// Cell the current step ends in; the transform snaps to it on arrival.
    /// </summary>
    public UnityEngine.Vector3 nasa;
    /// <summary>
    /// Direction code from kabo: 1 is +x, 2 is -z, 3 is -x, 4 is +z.
    /// </summary>
    public int anal;
    public int kuda = 0;
    public int randa;
    /// <summary>
    /// Start coordinate along the move axis; the step ends one unit past it.
    /// </summary>
    public float ziva;
    /// <summary>
    /// When 1 to 4, selects a facing in the standing branch of Update; kabo resets it to 0.
    /// </summary>
    public int mizda = 0;
    /// <summary>
    /// Frame counter for the standing branch; past 300 it calls kabo, which also clears mizda.
    /// </summary>
    public int lavi = 0;
    public int koko;
    public UnityEngine.Animator anim;
    public static System.Collections.Generic.List<int>hren =new System.Collections.Generic.List<int>();
    public static System.Collections.Generic.List<UnityEngine.Vector3> pasas =new System.Collections.Generic.List<UnityEngine.Vector3>();
    public static System.Collections.Generic.List<float> zivas =new System.Collections.Generic.List<float>();
    public static System.Collections.Generic.List<UnityEngine.Vector3> nasas =new System.Collections.Generic.List<UnityEngine.Vector3>();
    /// <summary>
    /// The Animator must be on the same object, since Start plays angry on it right away.
    /// </summary>
    public virtual void  Start ()
    {
        anim = GetComponent<UnityEngine.Animator>();
        anim.Play("angry");
        kuda = 0;
        mizda = 0;
        lavi = 0;
        pasa = this.transform.position;
        print(pasa.x + "!!!!!!!!!!");
        kabo();
    }
    
    public virtual void  Update ()
    {
        // The standing branch runs only while mizda is positive and the object is above y -10.
        if (!(this.transform.position.y <= -10) && mizda > 0)
        {
            // Since kabo zeroes mizda, this re-pick also ends the standing branch.
            if (lavi > 300)
            {
                lavi = 0;
                kabo();
            }
            lavi++;
            if (mizda == 1)
            {
                // Facings reuse the quaternion y values of the moving branch, so mizda 1 to 4 face
                // the same ways as anal 1 to 4.
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 0.7f;
                transform.rotation = rot;
                anim.Play("angry");
                rot = this.transform.rotation;
                rot.y = 0.7f;
                this.transform.rotation = rot;
            }
            if (mizda == 2)
            {
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 1.8f;
                transform.rotation = rot;
                anim.Play("angry");
                rot = this.transform.rotation;
                rot.y = 1.8f;
                this.transform.rotation = rot;
            }
            if (mizda == 3)
            {
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = -0.7f;
                transform.rotation = rot;
                anim.Play("angry");
                rot = this.transform.rotation;
                rot.y = -0.7f;
                this.transform.rotation = rot;
            }
            if (mizda == 4)
            {
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 0;
                transform.rotation = rot;
                anim.Play("angry");
                rot = this.transform.rotation;
                rot.y = 0;
                this.transform.rotation = rot;
            }
        }
        // The moving branch runs while kuda is positive, whatever the value of mizda.
        if (kuda > 0)
        {
            kuda++;
            // At 0.01 per frame one cell takes 100 frames, so a step normally ends well before
            // this 300-frame limit forces a new choice.
            if (kuda > 300)
            {
                kuda = 0;
                kabo();
            }
            if (anal == 1)
            {
                anim.Play("zombe");
                UnityEngine.Vector3 pos = this.transform.position;
                pos.x = this.transform.position.x + 0.01f;
                this.transform.position = pos;
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 0.7f;
                transform.rotation = rot;
                // A step along +x ends once x is at least ziva + 1; with ziva 4 that is x 5, after
                // which the transform snaps to nasa.
                if (!(this.transform.position.x < ziva + 1))
                {
                    transform.position = nasa;
                    pasa = nasa;
                    kuda = 0;
                    kabo();
                }
            }
            if (anal == 2)
            {
                anim.Play("zombe");
                UnityEngine.Vector3 pos = this.transform.position;
                pos.z = this.transform.position.z - 0.01f;
                this.transform.position = pos;
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 1.8f;
                transform.rotation = rot;
                // A step along -z ends once z is at or below ziva - 1.
                if (!(this.transform.position.z > ziva - 1))
                {
                    transform.position = nasa;
                    pasa = nasa;
                    kuda = 0;
                    kabo();
                }
            }
            if (anal == 3)
            {
                anim.Play("zombe");
                UnityEngine.Vector3 pos = this.transform.position;
                pos.x = this.transform.position.x - 0.01f;
                this.transform.position = pos;
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = -0.7f;
                transform.rotation = rot;
                // A step along -x ends once x is at or below ziva - 1.
                if (!(this.transform.position.x > ziva - 1))
                {
                    transform.position = nasa;
                    pasa = nasa;
                    kuda = 0;
                    kabo();
                }
            }
            if (anal == 4)
            {
                anim.Play("zombe");
                UnityEngine.Vector3 pos = this.transform.position;
                pos.z = this.transform.position.z + 0.01f;
                this.transform.position = pos;
                UnityEngine.Quaternion rot = transform.rotation;
                rot.y = 0;
                transform.rotation = rot;
                // A step along +z ends once z is at least ziva + 1.
                if (!(this.transform.position.z < ziva + 1))
                {
                    transform.position = nasa;
                    pasa = nasa;
                    kuda = 0;
                    kabo();
                }
            }
        }
    }
    
    /// <summary>
    /// Tests the four horizontal neighbours of pasa against add.playerInventory; each free one adds
    /// its code, start cell, axis value and target cell at one shared index across the static
    /// lists.
    /// </summary>
    public virtual void  kabo ()
    {
        // The lists are static, so they are cleared first to drop candidates left by another
        // instance.
        hren.Clear();
        pasas.Clear();
        zivas.Clear();
        nasas.Clear();
        mizda = 0;
        lavi = 0;
        int si = @add.playerInventory.IndexOf(new UnityEngine.Vector3(pasa.x + 1, 
                                               pasa.y, 
                                               pasa.z));
        if (si < 0)
        {
            hren.Add(1);
            pasas.Add(pasa);
            zivas.Add(pasa.x);
            nasas.Add(new UnityEngine.Vector3(pasa.x + 1, pasa.y, pasa.z));
        }
        int fi = @add.playerInventory.IndexOf(new UnityEngine.Vector3(pasa.x, 
                                               pasa.y, 
                                               pasa.z -
                                               1));
        if (fi < 0)
        {
            hren.Add(2);
            pasas.Add(pasa);
            zivas.Add(pasa.z);
            nasas.Add(new UnityEngine.Vector3(pasa.x, pasa.y, pasa.z - 1));
        }
        int zi = @add.playerInventory.IndexOf(new UnityEngine.Vector3(pasa.x - 1, 
                                               pasa.y, 
                                               pasa.z));
        if (zi < 0)
        {
            hren.Add(3);
            pasas.Add(pasa);
            zivas.Add(pasa.x);
            nasas.Add(new UnityEngine.Vector3(pasa.x - 1, pasa.y, pasa.z));
        }
        int xi = @add.playerInventory.IndexOf(new UnityEngine.Vector3(pasa.x, 
                                               pasa.y, 
                                               pasa.z +
                                               1));
        if (xi < 0)
        {
            hren.Add(4);
            pasas.Add(pasa);
            zivas.Add(pasa.z);
            nasas.Add(new UnityEngine.Vector3(pasa.x, pasa.y, pasa.z + 1));
        }
        koko = 0;
        foreach (int i in hren)
        {
            koko++;
        }
        // With no free neighbour nothing is chosen and kuda keeps its previous value, which is 0
        // after an arrival, so the object halts there.
        if (koko > 0)
        {
            // With three free neighbours, Random.Range(0, 3) returns 0, 1 or 2, and that index
            // picks matching entries from all four lists.
            randa = UnityEngine.Random.Range(0, koko);
            anal = hren[randa];
            pasa = pasas[randa];
            nasa = nasas[randa];
            ziva = zivas[randa];
        }
        if (koko > 0)
        {
            // Restarting the frame counter at 1 lets Update resume moving toward nasa.
            kuda = 1;
        }
        if (mizda > 0)
        {
            kuda = 0;
        }
    }
    
    public virtual void  Main ()
    {}
}
