/*
 * Each frame, copies the session's static current color onto the skinned mesh's material and tints
 * the light, both found among this object's children in Start. Black maps to the Black material,
 * and any value without a case leaves the material unchanged.
 */
using UnityEngine;

public class PlayerMoodUpdate : MonoBehaviour 
{
	public Material Black;
	public Material Blue;
	public Material Green;
	public Material Orange;
	public Material Purple;
	public Material Red;
	public Material Yellow;

	private Light _light;
	private SkinnedMeshRenderer meshRenderer;

	void Start()
	{
		_light = GetComponentInChildren<Light>();
		meshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
	}

	void Update () 
	{
		switch (SessionManager.currentColor)
		{
			case PlayerColor.black:
				meshRenderer.material = Black;
				break;
			
			case PlayerColor.blue:
				meshRenderer.material = Blue;
				break;
			
			case PlayerColor.green:
				meshRenderer.material = Green;
				break;
			
			case PlayerColor.orange:
				meshRenderer.material = Orange;
				break;
			
			case PlayerColor.violet:
				meshRenderer.material = Purple;
				break;
			
			case PlayerColor.red:
				meshRenderer.material = Red;
				break;
			
			case PlayerColor.yellow:
				meshRenderer.material = Yellow;
				break;
		}

		if (_light)
		{
			// Black gets white light because its ColorMap entry is a dim grey at 0.1.
			if (SessionManager.currentColor == PlayerColor.black)
			{
				_light.color = Color.white;
			}
			else
			{
				_light.color = SessionManager.ColorMap[SessionManager.currentColor];
			}
		}
	}
}
