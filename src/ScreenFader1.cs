/*
 * Runs the same fade-in, fade-out and level-load cycle as ScreenFader. The difference is that the
 * Image starts opaque black rather than clear.
 */
using UnityEngine;

public class ScreenFader1 : MonoBehaviour
{
    public string nextLevelName;

    private UnityEngine.UI.Image image;
    public float fadeSpeed = 1.5f;
    public float showLogoDelay = 5f;

    private Color32 colorBlack = new Color32(0, 0, 0, 255);
    private Color32 colorWhite = new Color32(255, 255, 255, 255);

    private Color32 colorClear = new Color32(255, 255, 255, 0);
    private Color32 colorOpaque = new Color32(255, 255, 255, 255);

    private bool up = true;

    void Awake()
    {
        image = GetComponent<UnityEngine.UI.Image>();
        // Starting from black means the up phase blends the RGB from black to white at full alpha,
        // because colorOpaque is white with alpha 255. The later fade to colorClear then only
        // lowers alpha.
        image.color = colorBlack;
        Invoke("ShowLogo", showLogoDelay);
    }

    void ShowLogo()
    {
        up = false;
    }

    void Update()
    {
        if (up)
        {
            image.color = Color32.Lerp(image.color, colorOpaque, fadeSpeed * Time.deltaTime);
        }
        else
        {
            image.color = Color32.Lerp(image.color, colorClear, fadeSpeed * Time.deltaTime);
            if (image.color.a <= 0.01f && nextLevelName != null && !nextLevelName.Equals(string.Empty))
            {
                Application.LoadLevel(nextLevelName);
            }
        }
    }
}
