/*
 * On mouse press, it finds where the vector (100, 1, 1) sits in add.playerInventory.
 */
using System;
using UnityEngine;

public class coreanl : MonoBehaviour
{
    public GUIText targetGuiText;
    public GameObject BB;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        int a = add.playerInventory.IndexOf(new Vector3(100, 1, 1));
    }
}
