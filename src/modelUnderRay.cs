/*
 * Each frame casts a ray from the main camera through the mouse, keeping the ray and hit in public
 * fields.
 */
using System;

using UnityEngine;

[Serializable]
public class modelUnderRay : MonoBehaviour
{
	public Ray ray;

	public RaycastHit hit;

	public GUIText targetGuiText;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
		}
	}

	public virtual void Main()
	{
	}
}
