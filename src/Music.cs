/*
 * Keeps one persistent object named Musics across scene loads, destroying any later duplicate.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
	public AudioSource music;

	void Awake()
	{
		if(GameObject.Find("Musics") != null)
		{
			Destroy(gameObject);
			return;
		}

		gameObject.name = "Musics";
		DontDestroyOnLoad(gameObject);
	}
}
