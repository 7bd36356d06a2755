/*
 * Shows one of two map sprites and records the choice in the static playingMap1 flag, which keeps
 * its value when StartGame loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManagerScript : MonoBehaviour
{
	public static bool playingMap1 = true;

	public GameObject map1;

	public GameObject map2;

	public void ShowMap1()
	{
		map1.GetComponent<SpriteRenderer>().enabled = true;
		map2.GetComponent<SpriteRenderer>().enabled = false;
		playingMap1 = true;
	}

	public void ShowMap2()
	{
		map1.GetComponent<SpriteRenderer>().enabled = false;
		map2.GetComponent<SpriteRenderer>().enabled = true;
		playingMap1 = false;
	}

	private void Start()
	{
		// Each time the menu starts, the choice resets to map 1.
		playingMap1 = true;
	}

	public void StartGame()
	{
		SceneManager.LoadScene(1);
	}
}
