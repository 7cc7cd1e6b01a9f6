using UnityEngine;

public class paotai : MonoBehaviour {
	// zidan sends this when a shot hits a target.
	public void fengshujia(){
		yidong player = GameObject.Find("zhujue").GetComponent<yidong>();
		player.number++;
		if (player.number > player.zuigaof){
			player.zuigaof = player.number;
			PlayerPrefs.SetInt("zuigaof", player.zuigaof);
		}
	}
}
