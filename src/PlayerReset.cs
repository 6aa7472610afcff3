/*
 * Moves whatever collider enters this trigger to the reset object's position, and spawns the
 * optional particle prefab there.
 */
using UnityEngine;

public class PlayerReset : MonoBehaviour
{
	public GameObject ResetPosition;
	public GameObject particleSys;

	void OnTriggerEnter(Collider coll)
	{
		coll.transform.position = ResetPosition.transform.position;

		if (particleSys)
		{
			Instantiate(particleSys, ResetPosition.transform.position, Quaternion.identity);
		}
	}
}
