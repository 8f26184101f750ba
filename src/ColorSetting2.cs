/*
 * Paints a car body with a palette color and can swap the body to police or taxi materials. The
 * color is either picked by index from the UI and saved, or picked at random. Awake restores the
 * saved color, and Start tints and shows one button per palette color.
 */
using UnityEngine;

public class ColorSetting2 : MonoBehaviour
{
    public Material simpleCarMat;
    public Material taxiCarMat;
    public Material policeCarMat;
    public Color carColor;
    public Renderer body;
    public Color[] carColors;
    public bool colorMaskShader = false;
    public Transform[] colorBtns;
    [Range(0, 1f)]
    public float btnOpacity;

    private int newColor;
    private int oldColor;
    private bool firstPaint = true;

    void Awake()
    {
        // The saved index is clamped to the palette, so a saved 7 with five colors gives index 4.
        carColor = carColors[Mathf.Clamp(PlayerPrefs.GetInt(Constants.CAR_COLOR_PREF, 0), 0, carColors.Length - 1)];
    }

    // Use this for initialization
    void Start()
    {
        SetColorButtons();
    }

    private void PaintCar()
    {
        // Reading Renderer.material after the assignment gives a per-renderer instance, so the
        // tint does not change the shared material asset.
        body.material = simpleCarMat;
        body.material.SetColor("_Color", carColor);
    }

    private void SetColorButtons()
    {
        for (int i = 0; i < colorBtns.Length; i++)
        {
            if (colorBtns[i] != null)
            {
                if (i < carColors.Length)
                {
                    colorBtns[i].gameObject.SetActive(true);
                    // Buttons keep the palette's RGB but use btnOpacity as alpha, and buttons past
                    // the end of the palette are hidden.
                    colorBtns[i].GetComponent<UnityEngine.UI.Image>().color = new Color(carColors[i].r, carColors[i].g, carColors[i].b, btnOpacity);
                }
                else
                {
                    colorBtns[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetColor(int num)
    {
        carColor = carColors[num];
        PaintCar();
        PlayerPrefs.SetInt(Constants.CAR_COLOR_PREF, num);
    }

    public void SetMaterial(Material mat)
    {
    }

    public void SetPoliceMaterial()
    {
        // The police and taxi materials are applied without the car color. SetSimpleMaterial puts
        // the tinted body back.
        body.material = policeCarMat;
    }

    public void SetTaxiMaterial()
    {
        body.material = taxiCarMat;
    }

    public void SetSimpleMaterial()
    {
        body.material = simpleCarMat;
        body.material.SetColor("_Color", carColor);
    }

    public void SetColor()
    {
        oldColor = newColor;
        // Random.Range with int bounds excludes the upper bound, so every palette index can come
        // up. After the first paint, drawing the same index as last time gives a random opaque
        // color instead.
        newColor = UnityEngine.Random.Range(0, carColors.Length);
        if (firstPaint)
            carColor = carColors[newColor];
        else if (newColor == oldColor)
            carColor = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1);
        else
            carColor = carColors[newColor];
        PaintCar();
        firstPaint = false;
    }
}
