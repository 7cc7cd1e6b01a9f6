/*
 * Each frame, copies yidong's number and zuigaof from the "zhujue" object into two Text labels;
 * button handlers reload scene 3, or show an ad if ready and load scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class fenshu : MonoBehaviour {
	GameObject player;
	Text ZGF;
	Text DF; 
	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		player = GameObject.Find("zhujue");
		ZGF = GameObject.Find("zuigao").GetComponent<Text>();
		DF = GameObject.Find("defen").GetComponent<Text>();
	}
	void Update () {
		DF.text = player.GetComponent<yidong>().number.ToString();
		ZGF.text = player.GetComponent<yidong>().zuigaof.ToString();
	}
	public void chongxinkaishi(){
		SceneManager.LoadScene(3);
	}
	public void fanhui(){
		// The ad is requested before scene 1 loads; when none is ready, the scene loads without
		// one.
		guangao();
		SceneManager.LoadScene(1);
	}
	public void guangao(){
		if (Advertisement.IsReady()){
			Advertisement.Show();
		}
	}
}
