/*
 * Launches an object upward and forward while it spins, once isFly is set from outside, and stops
 * it above height 25. SelectionFind decides whether it moves itself or its parent. SetSpeedZ sets
 * the pace, and disabling the component cancels the flight.
 */
using System;
using UnityEngine;

public class Fly : MonoBehaviour
{
	public enum FlyChild
	{
		Child,
		GrandChild
	}

	private float driftX;

	public Fly.FlyChild SelectionFind;

	private Vector3 spin;

	private bool isFly;

	private float speedZ;

	public int deductenergy;

	private void Start()
	{
		// Spins 2700 degrees per second about the world X axis once scaled by deltaTime.
		this.spin = new Vector3(2700f, 0f, 0f);
		this.isFly = false;
		// Sideways drift per frame, fixed once for this object.
		this.driftX = UnityEngine.Random.Range(-0.12f, 0.12f);
	}

	public int Getdeductenergy()
	{
		return this.deductenergy;
	}

	public bool SetIsFly
	{
		get
		{
			return this.isFly;
		}
		set
		{
			this.isFly = value;
		}
	}

	public float SetSpeedZ
	{
		set
		{
			this.speedZ = value;
		}
	}

	private void OnDisable()
	{
		this.isFly = false;
	}

	private void Update()
	{
		if (this.isFly)
		{
			if (this.SelectionFind == Fly.FlyChild.GrandChild)
			{
				// Rises at 2 and advances at 3 times speedZ per second; drift is not scaled by
				// deltaTime.
				base.transform.parent.position += new Vector3(this.driftX, 2f * this.speedZ * Time.deltaTime, 3f * this.speedZ * Time.deltaTime);
				base.transform.parent.Rotate(this.spin * Time.deltaTime, Space.World);
			}
			if (this.SelectionFind == Fly.FlyChild.Child)
			{
				base.transform.position += new Vector3(this.driftX, 2f * this.speedZ * Time.deltaTime, 3f * this.speedZ * Time.deltaTime);
				base.transform.Rotate(this.spin * Time.deltaTime, Space.World);
			}
			// The height check uses this object's own position, which for GrandChild follows the
			// moved parent. Only the rotation resets; the object stays where it stopped.
			if (base.transform.position.y > 25f)
			{
				this.isFly = false;
				if (this.SelectionFind == Fly.FlyChild.Child)
				{
					base.transform.rotation = Quaternion.identity;
				}
				if (this.SelectionFind == Fly.FlyChild.GrandChild)
				{
					base.transform.parent.rotation = Quaternion.identity;
				}
			}
		}
	}
}
