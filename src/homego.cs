/*
 * Clicking this object returns it and gg to where this object started, makes it the ViewObject of
 * BB's add component, then holds it there for a while.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
[System.Serializable]
public class homego : MonoBehaviour
{
    public GameObject BB;
    public GameObject gg;
    private Vector3 dolli;
    public int plo;
    public int pala;
    public virtual void OnMouseDown()
    {
        transform.position = dolli;
        gg.transform.position = dolli;
        (((BB.GetComponent(typeof(@add))) as @add).ViewObject) = gameObject;
        plo = 0;
        // Update lowers pala by one per frame and re-pins the position, so 200 holds it for 200
        // frames.
        pala = 200;
    }
    public virtual void Start()
    {
        pala = 0;
        dolli = transform.position;
    }
    public virtual void Update()
    {
        if (pala > 0)
        {
            --pala;
            gameObject.transform.position = dolli;
        }
    }
}
