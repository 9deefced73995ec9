/*
 * Pushes each 2D rigidbody whose collider is inside this trigger with a constant Force every
 * physics step; a body with two colliders inside is pushed twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindComponent : MonoBehaviour
{
	
	public Vector2 Force = Vector2.zero;

	private List<Collider2D> objects = new List<Collider2D>();

	private void FixedUpdate ()
	{
		for (int i = 0; i < objects.Count; i++) {
			if (objects [i] != null) {
				Rigidbody2D body = objects [i].attachedRigidbody;
				if (body != null) {
					body.AddForce (Force);
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		objects.Add (other);
	}
	void OnTriggerExit2D (Collider2D other)
	{
		objects.Remove (other);
	}
}
