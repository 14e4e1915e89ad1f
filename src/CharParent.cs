/*
 * Lays text out as a row of CharChip children, reusing existing chips by position and creating
 * more from a prefab only when the text is longer; ClrText destroys them all.
 */
using UnityEngine;

public class CharParent : MonoBehaviour
{
  // ここからパブリック
  public CharParent() {}
  public void SetText(string text, float tr, float tg, float tb)
  {
    int i = 0;
    foreach(char c in text)
    {
      GameObject charChip = null;
      if (i >= transform.childCount)
      {
        GameObject chipRes = Resources.Load("Prefabs/CharChip") as GameObject;
        // New chips are spaced 0.08 local units apart, so the chip at i=2 sits at x=0.16.
        Vector3 lPos = new Vector3(i * 0.01f * 8, 0, 0);
        charChip = Instantiate(chipRes);
        charChip.transform.parent = this.transform;
        charChip.transform.localPosition = lPos;
        charChip.transform.localRotation = Quaternion.Euler(0, 0, 0);
        charChip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
      }
      else
      {
        charChip = transform.GetChild(i).gameObject;
      }
      // A character missing from _decode gives -1, so SetChar looks for font_-1, finds no sprite
      // and the chip shows nothing.
      int posInDecode = _decode.IndexOf(c);
      CharChip charChipScript = charChip.GetComponent<CharChip>();
      charChipScript.SetChar(posInDecode);
      charChip.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1.0f);
      ++i;
    }
  }
  public void ClrText()
  {
    foreach(Transform tra in this.gameObject.transform)
    {
      Destroy(tra.gameObject);
    }
  }
  // ここからプライベート
  static string _decode = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
}
