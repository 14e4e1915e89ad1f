/*
 * Shows the score-submit heading, silences music and waits for the OK button. After the click the
 * button blinks for 60 frames, the screen fades at 45, and the title loads at 0, with SoundManager
 * kept across the load.
 */
using UnityEngine;

public class Submit_ButtonCtrl : MonoBehaviour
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
        GameObject.Find("CharParent_SScoreNC").GetComponent<CharParent>().SetText("SCORE SUBMIT", 1, 1, 1);
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmStop();
        pbn = -1;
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
                //Title画面へ戻る
                //ボタン画像クリック時の処理
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if (col != null)
                {
                    if (col.gameObject.tag == "Button_OK")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(2, 0.75f);
                        // Leaving -1 stops further clicks from being read.
                        pbn = 0;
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
                // The button turns grey when (pbc - 45) % 10 is 9 and white when it is 4, giving
                // five-frame halves; pbc 104 turns it grey and 99 turns it white.
                if ((pbc - 45) % 10 == 9) buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                else if ((pbc - 45) % 10 == 4) buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else if (pbc == 45) FadeChange.isFadeOut = true;
            else if (pbc <= 0)
            {
                soundM.bgmStop();
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                Application.LoadLevel("title");
            }
        }
    }
}
