/*
 * Runs the sound test screen: clicks on tagged buttons step and play a BGM slot and an SE slot,
 * each shown as two digits. The OK button starts a blink, then a fade back to the title. Start
 * stops any music carried in, so the test begins silent.
 */
using UnityEngine;

public class STest_ButtonCtrl : MonoBehaviour
{
    private int bgmtrack, setrack;
    private int pbn;
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    private CharParent charPBGM, charPSE;
    private SpriteRenderer buttonSR;
    private SoundManager soundM;
    // Use this for initialization
    void Start()
    {
        //「サウンドテスト」「BGM」「SE」「NEXT」「PREV」「PLAY」
        GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST", 1, 1, 1);
        GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM", 0.5f, 0.5f, 0.75f);
        GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText("SE", 0.75f, 0.5f, 0.5f);
        charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
        charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmStop();
        bgmtrack = 0;
        setrack = 0;
        charPBGM.SetText(bgmtrack.ToString("D2"), 1, 1, 1);
        charPSE.SetText(setrack.ToString("D2"), 1, 1, 1);
        pbn = -1;
        // 105 frames: 60 of blinking, the fade-out at 45, and the title load at 0.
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
                        // The clicked button's renderer is stored so Update can blink it once pbn
                        // leaves -1, which also stops further clicks being read.
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(2, 0.75f);
                        pbn = 0;
                    }
                    else if (col.gameObject.tag == "Button_BNext")
                    {
                        // BGM slots cycle 0-5; the (bgmtrack + 5) % 6 below steps back with wrap,
                        // so 0 goes to 5.
                        bgmtrack = (bgmtrack + 1) % 6;
                        charPBGM.SetText(bgmtrack.ToString("D2"), 1, 1, 1);
                    }
                    else if (col.gameObject.tag == "Button_BPrev")
                    {
                        bgmtrack = (bgmtrack + 5) % 6;
                        charPBGM.SetText(bgmtrack.ToString("D2"), 1, 1, 1);
                    }
                    else if (col.gameObject.tag == "Button_BPlay")
                    {
                        // Slot 0 means silence, and slots 1-5 map to clips 0-4; for example, slot
                        // 3 calls bgmPlay(2).
                        if (bgmtrack == 0) soundM.bgmStop();
                        else soundM.bgmPlay(bgmtrack - 1, 0.5f);
                    }
                    else if (col.gameObject.tag == "Button_SNext")
                    {
                        // SE slots cycle 0-4 and map directly to sePlay indexes; (setrack + 4) % 5
                        // steps back, so 0 goes to 4.
                        setrack = (setrack + 1) % 5;
                        charPSE.SetText(setrack.ToString("D2"), 1, 1, 1);
                    }
                    else if (col.gameObject.tag == "Button_SPrev")
                    {
                        setrack = (setrack + 4) % 5;
                        charPSE.SetText(setrack.ToString("D2"), 1, 1, 1);
                    }
                    else if (col.gameObject.tag == "Button_SPlay")
                    {
                        soundM.sePlay(setrack, 0.75f);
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
                // The button turns grey when (pbc - 45) % 10 is 9 and white when it is 4, so it
                // alternates every five frames. It starts grey at pbc 104 and turns white at 99.
                if ((pbc - 45) % 10 == 9) buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                else if ((pbc - 45) % 10 == 4) buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else if (pbc == 45) FadeChange.isFadeOut = true;
            else if (pbc <= 0)
            {
                soundM.bgmStop();
                // Music is stopped, but the SoundManager object is kept across the load.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                Application.LoadLevel("title");
            }
        }
    }
}
