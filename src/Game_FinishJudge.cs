using UnityEngine;

public class Game_FinishJudge : MonoBehaviour
{
    public static int gamem;
    public static int gamef;
    /// <summary>
    /// Frame counter for the current phase; it is decremented once per Update and reloaded at every
    /// phase change.
    /// </summary>
    public static int gamec;
    /// <summary>
    /// Static so the submit scene can still read it after this scene is unloaded; Start resets it
    /// to 0.
    /// </summary>
    public static int score;
    /// <summary>
    /// Escape presses since the current board or row was spawned; the hint fires only on exactly
    /// the fifteenth press.
    /// </summary>
    private int predc;
    private Vector2 tp;
    private Collider2D col;
    /// <summary>
    /// Needs at least three entries: index 0 is restored for a new round, 1 is shown after a
    /// correct pick and 2 after a wrong one.
    /// </summary>
    public Sprite[] monaChr;
    private Game_AngelBorn apAB;
    private CharParent scoreCP;
    private SpriteRenderer monaSR;
    private SoundManager soundM;
    void Start()
    {
        GameObject.Find("CharParent_ScoreNC").GetComponent<CharParent>().SetText("SCORE:", 1, 1, 1);
        apAB = GameObject.Find("AngelParent").GetComponent<Game_AngelBorn>();
        scoreCP = GameObject.Find("CharParent_Score").GetComponent<CharParent>();
        monaSR = GameObject.Find("Mona_1").GetComponent<SpriteRenderer>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        score = 0;
        DrawScore(score);
        predc = 0;
        gamef = 0;
        // 240 frames: the first 80 after the fade-in are silent, then "3", "2", "1" and "START!"
        // get 40 frames each, and spawning happens at 0.
        gamec = 240;
        FadeChange.isFadeIn = true;
    }
    void Update()
    {
        int i, j;
        //ゲームⅠ
        if (gamem == 0)
        {
            //フェーズ分岐
            if (gamef == 0)
            {
                //初期状態
                if (!FadeChange.isFadeIn)
                {
                    // The countdown only advances while FadeChange.isFadeIn reads false, so it
                    // waits for the fade-in to end.
                    gamec--;
                    if (gamec == 160)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("3", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 120)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("2", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 80)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("1", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 40)
                    {
                        soundM.sePlay(1, 0.75f);
                        // Single digits sit at the origin, while longer strings are shifted
                        // further left (START! -0.40, GAME OVER -0.64, GAME SETTLED -0.88).
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.40f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("START!", 0, 0.75f, 0.75f);
                    }
                    else if (gamec <= 0)
                    {
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                        soundM.bgmPlay(1, 0.5f);
                        // Row size grows with score: min(score / 20 + 2, 7), where score / 20 is
                        // already integer division. So 0-19 points give 2 angels, 20-39 give 3,
                        // and 100 or more give 7. j picks the one index whose flag is true.
                        j = Random.Range(0, Mathf.Min(Mathf.FloorToInt(score / 20) + 2, 7));
                        for (i = 0; i < Mathf.Min(Mathf.FloorToInt(score / 20) + 2, 7); i++)
                        {
                            // min(score / 20 + 1, 6) equals count - 1, so x = i * 32 - (count - 1)
                            // * 16 centres the row on 0. With 4 angels, x is -48, -16, 16 and 48,
                            // all at y 44.
                            apAB.EnemyBorn((j == i), i % 7 * 32 - Mathf.Min(Mathf.FloorToInt(score / 20) + 1, 6) * 16, 44);
                        }
                        // predc is cleared so the new row allows its own hint.
                        gamef = 1;
                        gamec = 0;
                        predc = 0;
                    }
                }
            }
            else if (gamef == 1)
            {
                //回答中
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    predc++;
                    // predc keeps counting past 15, so the equality test makes PredictEnemys fire
                    // once per row rather than on every later press.
                    if (predc == 15)
                    {
                        soundM.sePlay(1, 0.75f);
                        apAB.PredictEnemys();
                    }
                }
                if (Input.GetMouseButtonDown(0))
                {
                    // The click is converted to world space and only the collider at that point is
                    // judged; a click on empty space does nothing.
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    col = Physics2D.OverlapPoint(tp);
                    if (col != null)
                    {
                        // The OK button ends the run by choice, keeping the current score and
                        // going straight to the 360-frame ending.
                        if (col.gameObject.tag == "Button_OK")
                        {
                            soundM.sePlay(2, 0.75f);
                            //リザルト画面表示
                            GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.88f, 0.00f, 0.00f);
                            GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME SETTLED", 0, 0.75f, 0.75f);
                            soundM.bgmPlay(4, 0.5f);
                            gamef = 4;
                            gamec = 360;
                        }
                        else if (col.GetComponent<Game_AngelCtrl>().GetHap() == 0)
                        {
                            col.GetComponent<Game_AngelCtrl>().SetHap(31);
                            if (col.GetComponent<Game_AngelCtrl>().GetAngelF())
                            {
                                soundM.sePlay(3, 0.75f);
                                // A correct pick adds 2. For example, 18 becomes 20, which raises
                                // the next row from 2 angels to 3.
                                score += 2;
                                scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
                                apAB.FinishEnemys(true);
                                monaSR.sprite = monaChr[1];
                                gamef = 2;
                                // A 90-frame pause follows before the next row is spawned.
                                gamec = 90;
                            }
                            else
                            {
                                soundM.sePlay(4, 0.75f);
                                // A wrong pick halves the score with integer division (7 becomes
                                // 3), and the run then heads to game over.
                                score /= 2;
                                scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
                                monaSR.sprite = monaChr[2];
                                gamef = 3;
                                gamec = 90;
                            }
                        }
                    }
                }
            }
            else if (gamef == 2)
            {
                //正解
                gamec--;
                if (gamec <= 0)
                {
                    // The old row is removed before the new one is created, sized from the score
                    // just earned.
                    apAB.DestroyEnemys();
                    j = Random.Range(0, Mathf.Min(Mathf.FloorToInt(score / 20) + 2, 7));
                    for (i = 0; i < Mathf.Min(Mathf.FloorToInt(score / 20) + 2, 7); i++)
                    {
                        apAB.EnemyBorn((j == i), i % 7 * 32 - Mathf.Min(Mathf.FloorToInt(score / 20) + 1, 6) * 16, 44);
                    }
                    monaSR.sprite = monaChr[0];
                    gamef = 1;
                    gamec = 0;
                    predc = 0;
                }
            }
            else if (gamef == 3)
            {
                //不正解
                gamec--;
                // FinishEnemys(false) runs 30 frames after the wrong pick. At 0 the game-over text
                // appears and the ending starts with 360 frames.
                if (gamec == 60)
                {
                    apAB.FinishEnemys(false);
                }
                else if (gamec <= 0)
                {
                    GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.64f, 0.00f, 0.00f);
                    GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME OVER", 0.75f, 0, 0.75f);
                    soundM.bgmPlay(4, 0.5f);
                    gamef = 4;
                    gamec = 360;
                }
            }
            else
            {
                //終了演出
                gamec--;
                if (gamec == 45)
                {
                    FadeChange.isFadeOut = true;
                }
                else if (gamec <= 0)
                {
                    Application.LoadLevel("submiti");
                }
            }
        }
        //ゲームⅡ
        else
        {
            //フェーズ分岐
            if (gamef == 0)
            {
                //初期状態
                if (!FadeChange.isFadeIn)
                {
                    gamec--;
                    if (gamec == 160)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("3", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 120)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("2", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 80)
                    {
                        soundM.sePlay(0, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(0.00f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("1", 0, 0.75f, 0.75f);
                    }
                    else if (gamec == 40)
                    {
                        soundM.sePlay(1, 0.75f);
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.40f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("START!", 0, 0.75f, 0.75f);
                    }
                    else if (gamec <= 0)
                    {
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                        soundM.bgmPlay(2, 0.5f);
                        // Game II always spawns 28 angels and inverts the flag: every index except
                        // j gets true, so 27 of them are correct picks.
                        j = Random.Range(0, 28);
                        for (i = 0; i < 28; i++)
                        {
                            // Seven columns run from x -96 to 96 in steps of 32, and four rows sit
                            // at y 0, 44, 88 and 132. For example, i = 10 gives column 3 and row
                            // 1, so x 0 and y 44.
                            apAB.EnemyBorn((j != i), i % 7 * 32 - 96, Mathf.FloorToInt(i / 7) * 44);
                        }
                        gamef = 1;
                        gamec = 0;
                        predc = 0;
                    }
                }
            }
            else if (gamef == 1)
            {
                //回答中
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    predc++;
                    if (predc == 15)
                    {
                        soundM.sePlay(1, 0.75f);
                        apAB.PredictEnemys();
                    }
                }
                if (Input.GetMouseButtonDown(0))
                {
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    col = Physics2D.OverlapPoint(tp);
                    if (col != null)
                    {
                        if (col.gameObject.tag == "Button_OK")
                        {
                            soundM.sePlay(2, 0.75f);
                            //リザルト画面表示
                            GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.88f, 0.00f, 0.00f);
                            GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME SETTLED", 0, 0.75f, 0.75f);
                            soundM.bgmPlay(4, 0.5f);
                            // Game II uses 5 for its ending because 4 is taken by the clear pause.
                            gamef = 5;
                            gamec = 360;
                        }
                        else if (col.GetComponent<Game_AngelCtrl>().GetHap() == 0)
                        {
                            col.GetComponent<Game_AngelCtrl>().SetHap(31);
                            if (col.GetComponent<Game_AngelCtrl>().GetAngelF())
                            {
                                soundM.sePlay(3, 0.75f);
                                score += 2;
                                scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
                                // A board holds 27 correct angels worth 2 points each, so finding
                                // all of them adds exactly 54. score % 54 == 0 therefore marks a
                                // full clear; after 27 picks on the first board the score is 54.
                                if (score % 54 == 0) apAB.FinishEnemys(true);
                                monaSR.sprite = monaChr[1];
                                gamef = 2;
                                // Only a 30-frame pause here, and the board is left in place so
                                // the player keeps searching it.
                                gamec = 30;
                            }
                            else
                            {
                                soundM.sePlay(4, 0.75f);
                                score /= 2;
                                scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
                                monaSR.sprite = monaChr[2];
                                gamef = 3;
                                gamec = 90;
                            }
                        }
                    }
                }
            }
            else if (gamef == 2)
            {
                //正解
                gamec--;
                if (gamec <= 0)
                {
                    // Once the whole board is found, CLEAR! is shown and phase 4 waits 360 frames
                    // before a new board.
                    if (score % 54 == 0)
                    {
                        GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.40f, 0.00f, 0.00f);
                        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("CLEAR!", 0.75f, 0.75f, 0.00f);
                        soundM.bgmPlay(3, 0.5f);
                        gamef = 4;
                        gamec = 360;
                    }
                    else
                    {
                        // Otherwise play returns to answering on the same board; predc is not
                        // reset, so a used hint stays used for this board.
                        monaSR.sprite = monaChr[0];
                        gamef = 1;
                        gamec = 0;
                    }
                }
            }
            else if (gamef == 3)
            {
                //不正解
                gamec--;
                if (gamec == 60)
                {
                    apAB.FinishEnemys(false);
                }
                else if (gamec <= 0)
                {
                    GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.64f, 0.00f, 0.00f);
                    GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME OVER", 0.75f, 0, 0.75f);
                    soundM.bgmPlay(4, 0.5f);
                    gamef = 5;
                    gamec = 360;
                }
            }
            else if (gamef == 4)
            {
                //クリア／次のゲームへ
                gamec--;
                if (gamec <= 0)
                {
                    // The cleared board is destroyed and a fresh 28-angel board is spawned the
                    // same way as at the start, with predc reset for a new hint.
                    apAB.DestroyEnemys();
                    GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                    soundM.bgmPlay(2, 0.5f);
                    j = Random.Range(0, 28);
                    for (i = 0; i < 28; i++)
                    {
                        apAB.EnemyBorn((j != i), i % 7 * 32 - 96, Mathf.FloorToInt(i / 7) * 44);
                    }
                    monaSR.sprite = monaChr[0];
                    gamef = 1;
                    gamec = 0;
                    predc = 0;
                }
            }
            else
            {
                //終了演出
                gamec--;
                if (gamec == 45)
                {
                    FadeChange.isFadeOut = true;
                }
                else if (gamec <= 0)
                {
                    Application.LoadLevel("submitii");
                }
            }
        }
    }
    
    public void DrawScore(int score){
        // Shows three zero-padded digits, so 5 appears as 005.
        scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
    }
}
