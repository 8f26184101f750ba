/*
 * Stores the control scheme in PlayerPrefs as an index from 0 to 2, matching the G-sensor, arrows
 * and wheel toggles. Awake reads it, falls back to 0 when it is missing or out of range, and
 * switches on the matching toggle. OnSelectControls records later choices. OnBtnOkSelectedControls
 * sends the index to the main-tagged object by message and sets it on that object's InputManager3.
 */
using UnityEngine;

public class ToggleControls : MonoBehaviour
{

    public GameObject toggleGSensor;
    public GameObject toggleArrows;
    public GameObject toggleWheel;

    private int controlType;
    private bool isInit;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.HasKey("ControlType"))
            controlType = PlayerPrefs.GetInt("ControlType");
        if (controlType > 2 || controlType < 0)
            controlType = 0;
        switch (controlType)
        {
            case 0:
                toggleGSensor.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                break;
            case 1:
                toggleArrows.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                break;
            case 2:
                toggleWheel.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                break;
        }
        isInit = true;
    }

    public void OnSelectControls(int type)
    {
        // Calls that arrive before Awake finishes are ignored, so setting isOn during Awake cannot
        // rewrite the saved type.
        if (isInit)
        {
            if (type > 2 || type < 0)
                type = 0;
            PlayerPrefs.SetInt("ControlType", type);
            controlType = type;
        }
    }

    public void OnBtnOkSelectedControls()
    {
        GameObject go = GameObject.FindGameObjectWithTag(Constants.MAIN_TAG);
        go.SendMessage("SetControlType", controlType, SendMessageOptions.DontRequireReceiver);
        go.GetComponent<InputManager3>().ControlType = controlType;
    }
}
