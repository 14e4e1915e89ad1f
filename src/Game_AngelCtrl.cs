/// <summary>
/// Animates one angel: ABorn must run first to cache its renderer and scene objects and reset its
/// state. Then each Update bobs it, counts down its happy or sad counter, and picks a sprite from
/// Game_AngelBorn.Chr by the counters and the flag. The counters are set from outside through
/// SetHap and SetSad.
/// </summary>
public class Game_AngelCtrl : UnityEngine.MonoBehaviour
{
  public Game_AngelCtrl() {}
  // プライベート変数
  private bool                 anaf;
  private int                  anh;
  private int                  ans;
  private int                  anit;
  private UnityEngine.SpriteRenderer   anSR;
  private Game_AngelBorn       apAB;
  private Game_FinishJudge     bgFJ;
  // サウンド管理
  SoundManager                soundM;
  void Update()
  {
    // 上下動
    anit = (anit + 1) % 240;
    if (anit < 120)
    {
      transform.position = new UnityEngine.Vector3(
        transform.position.x,
        transform.position.y + 0.001f,
        0.0f
      );
    }
    else
    {
      transform.position = new UnityEngine.Vector3(
        transform.position.x,
        transform.position.y - 0.001f,
        0.0f
      );
    }

    // 幸せカウントを減らす
    if (anh > 1)
    {
      // Counters stop at 1, so 1 marks a finished happy or sad state while values above 1 are
      // still counting down.
      --anh;
    }

    // 不幸カウントを減らす
    if (ans > 1)
    {
      --ans;
    }

    // どれかの値が、未初期化と幸せと不幸の間にあるなら・・・。
    // 未決定天使は自チーム以外からは不可視
    if (((anh > 1) || (ans > 1)) && (!anaf))
    {
      // While counting, angels with a false flag alternate Chr[0] and Chr[4] by anit parity each
      // frame.
      anSR.sprite = apAB.Chr[(anit % 2) * 4];
    }
    // どれかの値が、幸せ追跡のステートにあるなら
    else if (anh >= 1)
    {
      // 自分が幸せなら色が薄くなる
      if (
        ((Game_FinishJudge.gamem == 1) && (anh > 1)) &&
        (anaf)
      )
      {
        anSR.color = new UnityEngine.Color(0.875f, 0.875f, 0.875f, 0.75f);
      }
      if (anaf)
      {
        // The frame changes every 5 updates: anit 0 to 4 gives Chr[1], 5 to 9 gives Chr[2].
        anSR.sprite = apAB.Chr[
          UnityEngine.Mathf.FloorToInt(anit / 5) % 2 + 1
        ];
      }
      else
      {
        anSR.sprite = apAB.Chr[
          UnityEngine.Mathf.FloorToInt(anit / 5) % 2 + 5
        ];
      }
    }
    // どれかの値が、不幸追跡のステートにあるなら
    else if (ans >= 1)
    {
      if (anaf)
      {
        anSR.sprite = apAB.Chr[3];
      }
      else
      {
        anSR.sprite = apAB.Chr[7];
      }
    }
    // なければ、ステートは無値
    else
    {
      anSR.sprite = apAB.Chr[0];
    }
  }
  public void ABorn(bool af, float x, float y)
  {
    anSR = GetComponent<UnityEngine.SpriteRenderer>();
    apAB = UnityEngine.GameObject.Find("AngelParent").GetComponent<Game_AngelBorn>();
    bgFJ = UnityEngine.GameObject.Find("backg").GetComponent<Game_FinishJudge>();
    soundM = UnityEngine.GameObject.Find("SoundManager").GetComponent<SoundManager>();
    anaf = af;
    anh = 0;
    ans = 0;
    anit = -1;
    // 座標の設定
    transform.position = new UnityEngine.Vector3(
      x * 0.01f,
      y * 0.01f,
      0.0f
    );
    anSR.sprite = apAB.Chr[0];
  }
  public bool GetAngelF()
  {
    return anaf;
  }
  public int GetHap()
  {
    return anh;
  }
  public int GetSad()
  {
    return ans;
  }
  public void SetHap(int hap)
  {
    anh = hap;
  }
  public void SetSad(int sad)
  {
    ans = sad;
  }
}
