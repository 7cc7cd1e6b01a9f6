/*
 * Holds the current score and, at Start, the best read from PlayerPrefs.
 */
using UnityEngine;

public class yidong : MonoBehaviour {
	public int number;
	public int zuigaof;
	void Start () {
		zuigaof = PlayerPrefs.GetInt("zuigaof");
	}
}
