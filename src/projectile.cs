using System;
using UnityEngine;

/// <summary>
/// An arrow. Once shot it has no parent and flies along its forward axis at speed metres a second.
/// </summary>
[Serializable]
public class projectile : MonoBehaviour
{
	public float speed = 40f;

	private Transform quiver;

	public virtual void Start()
	{
		quiver = transform.parent;
	}

	public virtual void Update()
	{
		if (transform.parent == null)
		{
			transform.position = transform.position + transform.forward * speed * Time.deltaTime;
		}
	}

	public virtual void Shoot()
	{
		transform.parent = null;
	}

	public virtual void GoBackToQuiver()
	{
		transform.parent = quiver;
	}
}
