/*
 * While Move is set, each Update steps toward Destination by Speed × deltaTime, stopping on it.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour
{
	public bool Move;
	public GameObject Destination;
	public float Speed = 1.0f;

	void Update()
	{
		if (Move)
		{
			transform.position = Vector3.MoveTowards(transform.position, Destination.transform.position, Speed * Time.deltaTime);
		}
	}
}
