/*
 * Opens the privacy policy page in the external browser when a click lands on this object's own
 * collider; hits on any other collider are ignored.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour
{
    private Vector2 tp;
    private Collider2D col;
    // Update is called once per frame
    void Update()
    {
        //PrivacyPulicyをタップしたら外部ブラウザでリンク開く
        if (Input.GetMouseButtonDown(0))
        {
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);
            if (col != null)
            {
                if (col.gameObject == gameObject)
                {
                    Application.OpenURL("https://studio.example/unity/privacy");
                }
            }
        }
    }
}
