using UnityEngine;

public class RogoTimer : MonoBehaviour {
	private int rogocnt;
    // Use this for initialization
    void Start ()
    {
        // Starts the ranking fetch early while the logo is shown.
        GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);
		rogocnt=0;
	}
	
	// Update is called once per frame
	void Update () {
		rogocnt++;
		// 240 frames total: fade in on frame 1, fade out at 200, title at 240.
		if(rogocnt==1){
			//フェードイン
			FadeChange.isFadeIn=true;
		}else if(rogocnt==200){
			//フェードアウト
			FadeChange.isFadeOut=true;
		}else if(rogocnt==240){
			//title画面へ
			Application.LoadLevel("title");
		}
	}
}
