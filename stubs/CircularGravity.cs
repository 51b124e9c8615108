// Working replacement for the Circular Gravity Force package's core (CircularGravity): while
// enabled, each physics step pulls every non-kinematic Rigidbody within size of the field toward
// its centre with forcePower.
using UnityEngine;

namespace CircularGravityForce
{
	public class CircularGravity : MonoBehaviour
	{
		public bool enable = true;
		public float size = 5f;
		public float forcePower = 20f;

		void FixedUpdate()
		{
			if (!enable) return;
			foreach (Rigidbody r in FindObjectsOfType(typeof(Rigidbody)))
			{
				Vector3 toCentre = transform.position - r.transform.position;
				if (!r.isKinematic && toCentre.magnitude <= size) r.AddForce(toCentre.normalized * forcePower);
			}
		}
	}
}
