/*
 * Picks a car color from carColors and paints every renderer under colorableParts with it. Start
 * chooses the first index: random and saved to PlayerPrefs on a first run, otherwise the saved
 * index. Both SetColor overloads change carColor, and every path ends in PaintCar. PaintCar either
 * sets the four mask color properties on each part's material or assigns carMaterial and sets its
 * _Color, depending on colorMaskShader.
 */
using System;
using UnityEngine;

public class ColorSetting : MonoBehaviour 
{
    public Material carMaterial;
	public Color carColor;
    public Transform[] colorableParts;
    public Color[] carColors;
    public bool colorMaskShader = false;

    private int newColor;
    private int oldColor;
    private bool firstPaint = true;

    protected virtual void Start () 
    {
        int colorNumber = 0;
        // A stored FirstRun of 3, which is also the default when the key is absent, triggers a
        // random pick. That index is saved and FirstRun is set to 0, so later starts read the
        // saved index.
        if (PlayerPrefs.GetInt("FirstRun", 3) == 3)
        {
            colorNumber = UnityEngine.Random.Range(0, carColors.Length);
            PlayerPrefs.SetInt(Constants.CAR_COLOR_PREF, colorNumber);
            PlayerPrefs.SetInt("Color" + colorNumber, 3);
            PlayerPrefs.SetInt("FirstRun", 0);
        }
        else
            colorNumber = Mathf.Clamp(PlayerPrefs.GetInt(Constants.CAR_COLOR_PREF, 0), 0, carColors.Length - 1);
        carColor = carColors[colorNumber];
        PaintCar();
	}
	
    private void PaintCar()
    {
        
        foreach (Transform colorablePart in colorableParts)
        {
            if (colorablePart.GetComponent<Renderer>())
            {
                Renderer r = colorablePart.GetComponent<Renderer>();
                if (colorMaskShader)
                {
                    r.material.SetColor("_RedColor", carColor);
                    r.material.SetColor("_GreenColor", carColor);
                    r.material.SetColor("_BlueColor", carColor);
                    r.material.SetColor("_AlphaColor", carColor);
                }
                else
                {
                    r.material = carMaterial;
                    r.material.SetColor("_Color", carColor);
                }
            }
        }	
    }

    public virtual void SetColor(int num)
    {
        carColor = carColors[num];
        PaintCar();
    }

    public void SetMaterial(Material mat)
    {
        carMaterial = mat;
    }

    public void SetColor()
    {
        oldColor = newColor;
        newColor = UnityEngine.Random.Range(0, carColors.Length);
        // After the first call, drawing the same index as last time gives a random opaque color
        // instead of that palette entry.
        if(firstPaint)
            carColor = carColors[newColor];
        else if(newColor == oldColor)
            carColor = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1);
        else
            carColor = carColors[newColor];
        PaintCar();
        firstPaint = false;
    }
}
