using UnityEngine;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour
{
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private SpriteRenderer buttonSR;
    private SoundManager soundM;

    // Use this for initialization
    void Start()
    {
        //コピーライト
        GameObject.Find("Copyright").GetComponent<Text>().text = "(C) Example Studio 2019-" + System.DateTime.Now.Year.ToString();
        //bgm開始
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Scenes that return here keep SoundManager alive, so music still running from, for
        // example, ranking continues instead of restarting.
        if (!soundM.bgmCheck()) soundM.bgmPlay(0, 0.5f);
        pbn = -1;   //-1:待機中, 0:Game1, 1:Game2, 2:Ranking, 3:Manual,
                    //4:STest
        pbc = 105;
        //フェードイン
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (pbn == -1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                //ボタン画像クリック時の処理
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if (col != null)
                {
                    // Only the five tagged buttons react; each stores its own renderer so the
                    // blink applies to the button that was clicked.
                    if (col.gameObject.tag == "Button_GameI")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 0;
                    }
                    else if (col.gameObject.tag == "Button_GameII")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 1;
                    }
                    else if (col.gameObject.tag == "Button_Ranking")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 2;
                    }
                    else if (col.gameObject.tag == "Button_Manual")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 3;
                    }
                    else if (col.gameObject.tag == "Button_STest")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 4;
                    }
                }
            }
        }
        else
        {
            pbc--;
            //ボタン点滅／フェードアウト
            if (pbc > 45)
            {
                // The button turns grey when (pbc - 45) % 10 is 9 and white when it is 4,
                // alternating every five frames from pbc 104.
                if ((pbc - 45) % 10 == 9) buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                else if ((pbc - 45) % 10 == 4) buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else if (pbc == 45) FadeChange.isFadeOut = true;
            else if (pbc <= 0)
            {
                //ジャンプ先を選択
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                // Music is stopped before the game and sound test scenes, while ranking and manual
                // inherit the title music.
                switch (pbn)
                {
                    case 0:
                        soundM.bgmStop();
                        // gamem is static, so the value survives the load and Game_FinishJudge
                        // reads it on every Update.
                        Game_FinishJudge.gamem = 0;
                        Application.LoadLevel("game");
                        break;
                    case 1:
                        soundM.bgmStop();
                        Game_FinishJudge.gamem = 1;
                        Application.LoadLevel("game");
                        break;
                    case 2:
                        Application.LoadLevel("ranking");
                        break;
                    case 3:
                        Application.LoadLevel("manual");
                        break;
                    case 4:
                        soundM.bgmStop();
                        Application.LoadLevel("stest");
                        break;
                }
            }
        }
    }
}
