/*
 * Records a body's pose so it can be restored: Set saves it and releases physics, Reset moves back
 * and freezes.
 */
using UnityEngine;

public class Snap_Point : MonoBehaviour {

	private Vector3 old_position;
	private Quaternion old_rotation;
	public bool isBase = false;
	public bool isBaseLevel = false;
	private GameObject endsnap;
	private GameObject wood;

	void FixedUpdate () {
	}

	public void Set()
	{
		old_position = transform.position;
		old_rotation = transform.rotation;

		// An object named Anchor without a FixedJoint2D stays frozen in place, and every other
		// point is released to physics.
		if (this.name == "Anchor" && GetComponent<FixedJoint2D>() == null)
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		else
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

	}

	public void Reset()
	{
		// This restores whatever pose the last Set recorded, so Set must run first.
		transform.position = old_position;
		transform.rotation = old_rotation;

		GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
	}
}
