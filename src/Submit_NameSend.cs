using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Submit_NameSend : MonoBehaviour
{
    private bool submitf;
    private string playerName;
    private InputField nameIF;
    private Text yscoreT;
    private QuickRanking rankQR;
    // Use this for initialization
    void Start()
    {
        nameIF = GameObject.Find("NameSpace").GetComponent<InputField>();
        yscoreT = GameObject.Find("YourScore").GetComponent<Text>();
        rankQR = GameObject.Find("QuickRanking").GetComponent<QuickRanking>();
        if (SceneManager.GetActiveScene().name == "submiti")
        {
            rankQR.rankingClassName = "GameI_Ranking";
            rankQR.FetchRanking(null);
            yscoreT.text = "あなたのスコア : " + Game_FinishJudge.score.ToString("D3");
        }
        else
        {
            rankQR.rankingClassName = "GameII_Ranking";
            rankQR.FetchRanking(null);
            yscoreT.text = "あなたのスコア : " + Game_FinishJudge.score.ToString("D3");
        }
        submitf = false;
    }

    public void NSend()
    {
        if(!submitf)
        {
            // submitf is set before saving, so repeated presses such as a double tap post only one
            // entry.
            submitf = true;
            playerName = nameIF.text;
            if (SceneManager.GetActiveScene().name == "submiti")
            {
                // Start already set rankingClassName, so this saves to whichever board Start
                // chose.
                rankQR.SaveRanking(playerName, Game_FinishJudge.score, null);
            }
            else
            {
                rankQR.SaveRanking(playerName, Game_FinishJudge.score, null);
            }
        }
    }
}
