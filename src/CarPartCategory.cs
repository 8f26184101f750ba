/*
 * Loads which parts of one car's category are unlocked from a saved string of per-part flags, and
 * writes the string back when a part is unlocked. UnlockedPart needs the flag array and car index
 * that Awake sets, so Awake must have run first.
 */
using UnityEngine;

public class CarPartCategory : MonoBehaviour
{
    public CarPartCategories carPartCategoryName;
    public Sprite carPartCategoryIcon;

    [HideInInspector]
    public CommonPart[] parts;

    [HideInInspector]
    public int installedPartIndex;

    private string[] partsUnlockedArray;
    private int carIndex;
    private string partsUnlockedDefaultValue = "100000000";

    void Awake()
    {
        parts = GetComponentsInChildren<CommonPart>();

        try
        {
            // The car index comes from the CarLocked component on the grandparent. If that lookup
            // throws, Awake stops here and no part's unlocked value is set.
            carIndex = transform.parent.parent.GetComponent<CarLocked>().carIndex;
        }
        catch
        {
            return;
        }

        // Character i is the flag for child part i, so the string needs at least one character per
        // part. The default marks only the first part unlocked.
        string partsUnlocked = PlayerPrefs.GetString(Constants.LOCKED_PARTS_PREF + carIndex + (int)carPartCategoryName, partsUnlockedDefaultValue);

        partsUnlockedArray = new string[partsUnlocked.Length];
        for (int i = 0; i < partsUnlocked.Length; i++)
            partsUnlockedArray[i] = partsUnlocked[i].ToString();

        int num = 0;
        foreach (CommonPart part in parts)
            part.unlocked = IsUnlockedPart(partsUnlockedArray[num++]);
    }

    bool IsUnlockedPart(string partUnlockedFlag)
    {
        if (partUnlockedFlag.Equals("1"))
            return true;
        return false;
    }

    public void UnlockedPart(int num)
    {
        partsUnlockedArray[num] = "1";
        PlayerPrefs.SetString(Constants.LOCKED_PARTS_PREF + carIndex + (int)carPartCategoryName, string.Join(string.Empty, partsUnlockedArray));
        installedPartIndex = num;
    }
}
