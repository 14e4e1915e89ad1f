/*
 * Shows the sprite named font_ plus the given index, found among all sprites under Images/; no
 * match sets the sprite to null.
 */
using System;
using UnityEngine;

public class CharChip : MonoBehaviour
{
  // ここからパブリック
  public CharChip() {}
  public void SetChar(int idx)
  {
    string name = "font_" + idx;
    SpriteRenderer sr = GetComponent<SpriteRenderer>();
    Sprite[] sprites = Resources.LoadAll<Sprite>("Images/");
    sr.sprite = Array.Find<Sprite>(sprites, (sprite) => sprite.name.Equals(name));
  }
}
