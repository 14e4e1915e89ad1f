using UnityEngine;

/// <summary>
/// Fades the black cover of each scene: isFadeIn lowers its alpha to 0, isFadeOut raises it to 1,
/// each over 40 frames, and the flag is cleared when the fade ends. A scene starts covered.
/// </summary>
public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn;
    public static bool isFadeOut;
    private int fadec;
    private SpriteRenderer fadeSR;

    void Start()
    {
        fadeSR = GetComponent<SpriteRenderer>();
        fadec = 40;
    }

    // Update is called once per frame
    void Update()
    {
        if (isFadeIn)
        {
            if (fadec > 0) fadec--;
            isFadeIn = fadec > 0;
        }
        else if (isFadeOut)
        {
            if (fadec < 40) fadec++;
            isFadeOut = fadec < 40;
        }
        fadeSR.color = new Color(0, 0, 0, fadec / 40.0f);
    }
}
