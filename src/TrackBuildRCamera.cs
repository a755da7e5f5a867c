/*
 * Keeps the camera behind and above the target, measured along the target's own axes, aims it at
 * the target, and adds a fixed Euler offset to that aim.
 */
using UnityEngine;

public class TrackBuildRCamera : MonoBehaviour
{
	[SerializeField]
	private Transform target;
	[SerializeField]
	private float distance = 4.5f;
	[SerializeField]
	private float height = 2.0f;
	[SerializeField]
	private Vector3 modifyAngle = Vector3.zero;

	private void LateUpdate()
	{
		if ( target != null )
		{
			Vector3 wantedPosition = target.position - ( target.forward * distance) + ( target.up * height);

			Vector3 lookDir = ( target.position - wantedPosition );

			Quaternion lookRot = Quaternion.LookRotation( lookDir, target.up );

			Quaternion modify = Quaternion.Euler( modifyAngle );

			transform.position = wantedPosition;
			// The offset is multiplied on the right, so it turns the camera within its
			// already-aimed frame, not around world axes.
			transform.rotation = lookRot * modify;
		}
	}
}
