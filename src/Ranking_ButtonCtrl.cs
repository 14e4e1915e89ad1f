using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ranking_ButtonCtrl : MonoBehaviour
{
    private int pbn;
    /// <summary>
    /// ranklc is the script's frame counter, pbc is the exit countdown, and replies counts fetch
    /// callbacks, starting at 0.
    /// </summary>
    private int pbc, ranklc, replies;
    private SoundManager soundM;
    // Use this for initialization
    void Start()
    {
        //「GameⅠ」「GameⅡ」
        GameObject.Find("CharParent_GameINC").GetComponent<CharParent>().SetText("I", 0.75f, 0.5f, 0.5f);
        GameObject.Find("CharParent_GameIINC").GetComponent<CharParent>().SetText("II", 0.75f, 0.75f, 0.5f);
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Music that is already playing, such as title music carried over, keeps running instead
        // of restarting.
        if (!soundM.bgmCheck()) soundM.bgmPlay(0, 0.5f);
        pbn = -1;
        // 46 means the fade-out begins on the frame after the click, and the title loads 45 frames
        // later.
        pbc = 46;
        //クイックランキングからの遷移
        if (SceneManager.GetActiveScene().name == "ranking") ranklc = 152;
        else ranklc = 0;
        //フェードイン
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (ranklc > 0)
        {
            // Each text is read only once its fetch has called back, however long the reply takes;
            // both boards share one QuickRanking, so the class name is switched between fetches.
            if ((ranklc == 92 && replies < 1) || (ranklc == 2 && replies < 2)) return;
            // Counting down from 152, the stages run 30 frames apart: 151 sets the class name, 121
            // fetches and 91 reads for Game I, then 61, 31 and 1 do the same for Game II.
            ranklc--;
            if (ranklc == 151)
            {
                GameObject.Find("QuickRanking").GetComponent<QuickRanking>().rankingClassName = "GameI_Ranking";
            }
            else if (ranklc == 121)
            {
                GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(() => replies++);
            }
            else if (ranklc == 91)
            {
                GameObject.Find("GameI_Ranking").GetComponent<Text>().text = GameObject.Find("QuickRanking").GetComponent<QuickRanking>().GetRankingByText();
            }
            else if (ranklc == 61)
            {
                GameObject.Find("QuickRanking").GetComponent<QuickRanking>().rankingClassName = "GameII_Ranking";
            }
            else if (ranklc == 31)
            {
                GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(() => replies++);
            }
            else if (ranklc == 1)
            {
                GameObject.Find("GameII_Ranking").GetComponent<Text>().text = GameObject.Find("QuickRanking").GetComponent<QuickRanking>().GetRankingByText();
            }
        }
        else
        {
            if (pbn == -1)
            {
                // A click anywhere leaves; no button is tested.
                if (Input.GetMouseButtonDown(0))
                {
                    soundM.sePlay(2, 0.75f);
                    pbn = 0;
                }
            }
            else
            {
                pbc--;
                //フェードアウト
                if (pbc == 45) FadeChange.isFadeOut = true;
                else if (pbc <= 0)
                {
                    //ジャンプ先を選択
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    // SoundManager survives the load, so the title's bgmCheck finds its music
                    // still playing.
                    Application.LoadLevel("title");
                }
            }
        }
    }
}
