/*
 * Keeps the player's power-up color as static state that other scripts read, times it, and ends
 * the game once every orb tagged "Orbs" is collected. changeColor starts a timed color. Update
 * counts up, sets MaterialAlpha to fade down over the first solvingTime seconds and back up over
 * the last solvingTime seconds, then reverts to black when time runs out. Escape shows the cursor
 * and loads the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public enum PlayerColor { black, red, green, blue, yellow, violet, orange };

public class SessionManager : MonoBehaviour
{
	public static Dictionary<PlayerColor, Color> ColorMap = new Dictionary<PlayerColor, Color>()
	{
		{PlayerColor.red, Color.red},
		{PlayerColor.green, Color.green},
		{PlayerColor.blue, Color.blue},
		{PlayerColor.yellow, Color.yellow},
		{PlayerColor.violet, new Color(0.6f, 0.0f, 0.6f, 1)},
		{PlayerColor.black, new Color(0.1f, 0.1f, 0.1f, 1)},
		{PlayerColor.orange, new Color(1.0f, 0.5f, 0.0f, 1)}
	};

	public static float MaterialAlpha;

	// How long the orb will change material when first collected
	public float solvingTime = 2.0f;

	private float currentPowerUpTime;
	private float PowerUpTime;

	public static PlayerColor currentColor = PlayerColor.black;
	
	private Dictionary<PlayerColor, GameObject[]> colorGameObjects;

	// Collection of all the orbs, controls when the game is complete
	Orb[] orbs;
	GameObject Player;
		
	// Use this for initialization
	void Start ()
	{
		GameObject[] orbsGameObjects = GameObject.FindGameObjectsWithTag("Orbs");

		orbs = new Orb[orbsGameObjects.Length];
	
		for (int i = 0; i < orbs.Length; i++)
		{
			orbs[i] = orbsGameObjects[i].GetComponent<Orb>();
		}

		Player = GameObject.FindWithTag("Player");

		Screen.showCursor = false;
		// The colour is static, so it is dropped for a reloaded level.
		discardColor();
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(currentColor != PlayerColor.black && PowerUpTime > currentPowerUpTime)
		{
			currentPowerUpTime += Time.deltaTime;

			if (solvingTime > currentPowerUpTime)
			{
				MaterialAlpha = (solvingTime - currentPowerUpTime) / solvingTime;
			}
			else
			{
				MaterialAlpha = 0;
			}

			if (PowerUpTime - solvingTime < currentPowerUpTime)
			{
				// Overrides the fade-out once inside the final solvingTime. With PowerUpTime 10
				// and solvingTime 2: at 1s alpha is (2-1)/2 = 0.5, at 5s it is 0, and at 9s it is
				// (9-8)/2 = 0.5.
				MaterialAlpha = System.Math.Min(1, (currentPowerUpTime - (PowerUpTime - solvingTime)) / solvingTime);
			}
		}

		// discardColor zeroes currentPowerUpTime, so this fires only once the timer has overrun.
		if (PowerUpTime < currentPowerUpTime)
		{
			discardColor();
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Screen.showCursor = true;
			Application.LoadLevel("MainMenu");
		}
	}

	public void checkAllCollected()
	{ 
		bool tmpCheck = false;

		// The flag is true only if every orb is collected. An empty array leaves it false, so
		// there is no win.
		foreach (Orb tmpOrb in orbs)
		{
			if (tmpOrb.isCollected)
			{
				tmpCheck = true;
			}
			else
			{
				tmpCheck = false;
				break;
			}
		}

		if (tmpCheck)
		{
			winGame();
		}
	}
	
	
	private void ShowLayer (string layerName) 
	{
		Camera.main.cullingMask |= 1 << LayerMask.NameToLayer(layerName);
	}
 
	private void HideLayer (string layerName) 
	{
		Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer(layerName));
	}

	void OnGUI()
	{
		if(currentColor != PlayerColor.black && PowerUpTime > currentPowerUpTime)
		{
			// Shows the remaining seconds truncated to one decimal place, e.g. 3.47 left gives 34,
			// which displays as 3.4.
			GUI.Label (new Rect (20, 20, 100, 40), "" + (int)((PowerUpTime - currentPowerUpTime) * 10) / 10f);
		}
	}

	private void winGame()
	{
		Debug.Log("Winner, Winner, Chicken Dinner");

		Application.LoadLevel ("GameFinish");
	}

	private void ToggleLayer (string layerName) 
	{
		Camera.main.cullingMask ^= 1 << LayerMask.NameToLayer(layerName);
	}

	public void changeColor(PlayerColor newColor, float newPowerUpTime)
	{
		currentColor = newColor;

		PowerUpTime = newPowerUpTime;
		currentPowerUpTime = 0;
	}

	private void discardColor()
	{
		currentColor = PlayerColor.black;

		currentPowerUpTime = 0;
	}
}
