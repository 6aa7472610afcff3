/*
 * On a trigger entry, marks itself collected, passes its colour and powerUpTime to the session
 * manager, then has it check whether all are collected.
 */
using UnityEngine;

public class Orb : MonoBehaviour
{
	public PlayerColor orbColor;
	public float powerUpTime = 10.0f;
	public SessionManager sessionManager;
	public bool isCollected;

	void OnTriggerEnter(Collider Player)
	{
		isCollected = true;
		sessionManager.changeColor(orbColor, powerUpTime);
		sessionManager.checkAllCollected();
	}
}
