/// <summary>
/// Spawns Angel prefabs as children of this object and acts on all of them: it destroys them,
/// settles each undecided angel as happy or sad by comparing its flag with the given one, and tints
/// those whose flag is false. Each Game_AngelCtrl reads its animation frames from Chr.
/// </summary>
public class Game_AngelBorn : UnityEngine.MonoBehaviour
{
    // ここからパブリック
    public UnityEngine.Sprite[]       Chr;
    public Game_AngelBorn() {}
    public void EnemyBorn(bool af, float x, float y)
    {
      UnityEngine.GameObject angel = UnityEngine.Resources.Load("Prefabs/Angel") as UnityEngine.GameObject;
      UnityEngine.GameObject gAngel = UnityEngine.Object.Instantiate(angel);
      gAngel.transform.parent = this.transform;
      gAngel.GetComponent<Game_AngelCtrl>().ABorn(af, x, y);
    }
    public void DestroyEnemys()
    {
      for (int i=0; i<this.transform.childCount; ++i)
      {
        UnityEngine.Object.Destroy(this.transform.GetChild(i).gameObject);
      }
    }
    public void FinishEnemys(bool af)
    {
      for (int i=0; i<this.transform.childCount; ++i)
      {
        // Only angels with both counters at zero, still undecided, are settled; 31 starts the
        // countdown that Game_AngelCtrl.Update runs down to 1.
        if (
          this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().GetHap()==0 &&
          this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().GetSad()==0
        )
        {
          if (this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().GetAngelF()==af)
          {
            this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().SetHap(31);
          }
          else
          {
            this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().SetSad(31);
          }
        }
      }
    }
    public void PredictEnemys()
    {
      for (int i=0; i<this.transform.childCount; ++i)
      {
        if (!this.transform.GetChild(i).GetComponent<Game_AngelCtrl>().GetAngelF())
        {
          this.transform.GetChild(i).GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(0.9375f, 0.9375f, 0.9375f);
        }
      }
    }
}
