/*
 * Moves its object one grid cell at a time through cells that are not listed in
 * add.playerInventory, leaving a copy of a named scene object in each cell it leaves and
 * registering that cell as taken. kabo chooses the next step from the current cell pasa. Update
 * slides the object toward the chosen cell nasa each frame, and on arrival kubi drops the copy,
 * pasa advances and kabo runs again. A free cell below always wins over sideways moves, and the
 * object destroys itself when no move is left or it drops below y 0. The four static candidate
 * lists are shared by every instance and are filled and read within a single kabo call.
 */
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class voda : MonoBehaviour
{
    /// <summary>
    /// Holds the add component whose schet counter numbers the copies made by kubi.
    /// </summary>
    public UnityEngine.GameObject BB;
    public UnityEngine.GameObject trgt;
    public UnityEngine.GameObject cloner;
    /// <summary>
    /// Grid cell the current step starts from; kubi places copies here and kabo looks for
    /// neighbours around it.
    /// </summary>
    public UnityEngine.Vector3 pasa;
    /// <summary>
    /// Cell the current step ends in; Update snaps the transform to it on arrival.
    /// </summary>
    public UnityEngine.Vector3 nasa;
    /// <summary>
    /// Chosen direction code: 1 is +x, 2 is -z, 3 is -x, 4 is +z and 5 is one cell down in y.
    /// </summary>
    public int anal;
    /// <summary>
    /// Stays 0 while idle and counts frames from 1 while a step is in progress; above 300, Update
    /// forces a new choice.
    /// </summary>
    public int kuda = 0;
    public int randa;
    /// <summary>
    /// Start coordinate along the axis of the chosen move, so the step ends once the object is one
    /// unit past it.
    /// </summary>
    public float ziva;
    public int mizda = 0;
    public int lavi = 0;
    /// <summary>
    /// Number of candidate moves found by the last kabo call.
    /// </summary>
    public int koko;
    public UnityEngine.GameObject clonelo;
    /// <summary>
    /// Name of the scene object that kubi clones; Update sets it for each direction before each
    /// step.
    /// </summary>
    public string psi = string.Empty;
    /// <summary>
    /// Type code recorded in add.types next to each cell that kubi registers.
    /// </summary>
    public int @clu;
    public int @ik = -1;
    public int randl;
    /// <summary>
    /// Candidate direction codes; pasas, zivas and nasas hold the matching start cell, axis value
    /// and target cell at the same index.
    /// </summary>
    public static System.Collections.Generic.List<int>hren =new System.Collections.Generic.List<int>();
    public static System.Collections.Generic.List<UnityEngine.Vector3> pasas =new System.Collections.Generic.List<UnityEngine.Vector3>();
    public static System.Collections.Generic.List<float> zivas =new System.Collections.Generic.List<float>();
    public static System.Collections.Generic.List<UnityEngine.Vector3> nasas =new System.Collections.Generic.List<UnityEngine.Vector3>();
    /// <summary>
    /// Takes the spawn position as the first grid cell and chooses a move at once, so kuda is
    /// already above 0 at the first Update if any move exists.
    /// </summary>
    public virtual void  Start ()
    {
        kuda = 0;
        mizda = 0;
        lavi = 0;
        pasa = this.transform.position;
        print(pasa.x + "!!!!!!!!!!");
        kabo();
    }
    
    /// <summary>
    /// Drops a copy of the object named psi at pasa and appends pasa to add.playerInventory and clu
    /// to add.types, keeping both lists index-aligned; if pasa is already listed nothing happens,
    /// so each cell gets at most one copy through this method.
    /// </summary>
    public virtual void  kubi ()
    {
        ik = @add.playerInventory.IndexOf(pasa);
        if (ik < 0)
        {
            // The object named psi must exist in the scene, since the copy is made from whatever
            // GameObject.Find returns.
            clonelo = UnityEngine.Object.Instantiate(GameObject.Find(psi));
            ((add) BB.GetComponent(typeof(add))).schet = ((add) BB.GetComponent(typeof(add))).schet + 1;
            clonelo.name = "clone" + ((add) BB.GetComponent(typeof(add))).schet;
            clonelo.tag = "clone";
            clonelo.transform.position = pasa;
            @add.playerInventory.Add(pasa);
            @add.types.Add(@clu);
        }
    }
    
    /// <summary>
    /// Does nothing until kabo has set kuda above 0, and stops once the object is at or below y -1.
    /// </summary>
    public virtual void  Update ()
    {
        if (kuda > 0)
        {
            if (!(this.transform.position.y <= -1))
            {
                kuda++;
                // A one-unit step takes 20 frames at 0.05 per frame, so this limit is only reached
                // when a step runs far longer than that; kabo then chooses again from pasa.
                if (kuda > 300)
                {
                    kuda = 0;
                    kabo();
                }
                if (anal == 1)
                {
                    psi = "cbe-57";
                    @clu = 57;
                    UnityEngine.Vector3 pos = this.transform.position;
                    pos.x = this.transform.position.x + 0.05f;
                    this.transform.position = pos;
                    UnityEngine.Quaternion rot = transform.rotation;
                    // Each direction is shown by writing a fixed value into the quaternion's y
                    // component rather than by building a rotation from angles.
                    rot.y = 0.7f;
                    transform.rotation = rot;
                    // Arrival test: with ziva 2 the object moves until x reaches 3, then snaps to
                    // nasa so float drift is dropped; kubi still sees the old pasa, so the copy
                    // goes into the cell just left.
                    if (!(this.transform.position.x < ziva + 1))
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
                    psi = "cbe-57";
                    @clu = 57;
                    UnityEngine.Vector3 pos = this.transform.position;
                    pos.z = this.transform.position.z - 0.05f;
                    this.transform.position = pos;
                    UnityEngine.Quaternion rot = transform.rotation;
                    rot.y = 1.8f;
                    transform.rotation = rot;
                    // Moving toward -z, the step ends once z is at or below ziva - 1.
                    if (!(this.transform.position.z > ziva - 1))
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
                    psi = "cbe-57";
                    @clu = 57;
                    UnityEngine.Vector3 pos = this.transform.position;
                    pos.x = this.transform.position.x - 0.05f;
                    this.transform.position = pos;
                    UnityEngine.Quaternion rot = transform.rotation;
                    rot.y = -0.7f;
                    transform.rotation = rot;
                    if (!(this.transform.position.x > ziva - 1))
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
                    psi = "cbe-57";
                    @clu = 57;
                    UnityEngine.Vector3 pos = this.transform.position;
                    pos.z = this.transform.position.z + 0.05f;
                    this.transform.position = pos;
                    UnityEngine.Quaternion rot = transform.rotation;
                    rot.y = 0;
                    transform.rotation = rot;
                    if (!(this.transform.position.z < ziva + 1))
                    {
                        kubi();
                        transform.position = nasa;
                        pasa = nasa;
                        kuda = 0;
                        kabo();
                    }
                }
                // Downward moves clone cbe-54 instead of cbe-57 and record type 54.
                if (anal == 5)
                {
                    psi = "cbe-54";
                    @clu = 54;
                    UnityEngine.Vector3 pos = this.transform.position;
                    pos.y = this.transform.position.y - 0.05f;
                    this.transform.position = pos;
                    UnityEngine.Quaternion rot = transform.rotation;
                    rot.y = 0;
                    transform.rotation = rot;
                    if (!(this.transform.position.y > ziva - 1))
                    {
                        kubi();
                        transform.position = nasa;
                        pasa = nasa;
                        kuda = 0;
                        kabo();
                    }
                }
                // Any object that sinks below y 0 leaves a copy at pasa and removes itself.
                if (!(this.transform.position.y >= 0))
                {
                    kubi();
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
        }
    }
    
    /// <summary>
    /// Rebuilds the candidate lists by testing the four horizontal neighbours of pasa against
    /// add.playerInventory, then picks one at random with Random.Range(0, koko), which returns 0 to
    /// koko - 1.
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
        // The cell below is tested from the current transform position rather than pasa; after an
        // arrival the two are equal.
        int yi = @add.playerInventory.IndexOf(new UnityEngine.Vector3(this.transform.position.x, 
            this.transform.position.y -
                            1, 
            this.transform.position.z));
        // A free cell below discards every sideways candidate, so the object always falls when it
        // can.
        if (yi < 0)
        {
            hren.Clear();
            pasas.Clear();
            zivas.Clear();
            nasas.Clear();
            hren.Add(5);
            pasas.Add(pasa);
            zivas.Add(pasa.y);
            nasas.Add(new UnityEngine.Vector3(pasa.x, pasa.y - 1, pasa.z));
        }
        koko = 0;
        foreach (int i in hren)
        {
            koko++;
        }
        // With pasa (2, 0, 3), the +x and -z neighbours taken and the cell below taken, candidates
        // are 3 and 4; Random.Range(0, 2) gives 0 or 1, and that index sets anal, pasa, nasa and
        // ziva.
        if (koko > 0)
        {
            randa = UnityEngine.Random.Range(0, koko);
            anal = hren[randa];
            pasa = pasas[randa];
            nasa = nasas[randa];
            ziva = zivas[randa];
        }
        else
        {
            // With no free neighbour, the object leaves a copy at pasa and destroys itself.
            kubi();
            UnityEngine.Object.Destroy(this.gameObject);
        }
        if (koko > 0)
        {
            // Restarting the frame counter at 1 lets Update resume moving.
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
