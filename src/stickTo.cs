using System;
using UnityEngine;

/// <summary>
/// The bow string's follower. While not disabled it moves onto target every frame; while disabled
/// it goes back to the local pose it had at Start.
/// </summary>
[Serializable]
public class stickTo : MonoBehaviour
{
	public Transform target;

	public bool disabled;

	private Vector3 restPosition;
	private Quaternion restRotation;

	public virtual void Start()
	{
		restPosition = transform.localPosition;
		restRotation = transform.localRotation;
	}

	public virtual void Update()
	{
		if (!disabled)
		{
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
		else
		{
			transform.localPosition = restPosition;
			transform.localRotation = restRotation;
		}
	}
}
