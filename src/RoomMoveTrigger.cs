using UnityEngine;

public class RoomMoveTrigger : MonoBehaviour 
{
	public GameObject MovingStuff;
	private MoveObject MoveObjectScript;

	// Use this for initialization
	void Start () 
	{
		MoveObjectScript = MovingStuff.GetComponent<MoveObject> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider Player)
	{
		if(MoveObjectScript)
		{
			MoveObjectScript.Move = true;
		}

		// Disabling itself makes this trigger fire once, even without MoveObject.
		gameObject.SetActive (false);
	}
}
