/*
 * Builds and runs the function-setting screen. On registration it loads two prefabs and copies the
 * stored denomination flags into the editing state. It then creates one button per setting row,
 * each with a value text under it. Clicks arrive on the context dispatcher. A row click can open
 * the number pad or the denomination panel, and it sets funState.NumberInputing, which blocks
 * further row clicks until the pad's Confirm key or the denomination confirm event closes the
 * panel again. Confirming denominations writes the edits back to funData and asks for a save.
 * OnRemove, triggered by the view's ON_DESTROY, clears the editing state and unsubscribes.
 */
using Platform;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.UI;
using UnityEngine;
using static GamesEvent;
using strange.extensions.context.api;
using static newFunctionSettingEvent;
using static FunctionSettingButtonEvent;
using Object = UnityEngine.Object;

public class newFunctionSettingCanvasMediator : EventMediator {
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher  { get; set; }
    [Inject]
    public newFunctionSettingCanvasView view{ get; set; }
    [Inject]
    public IPlatFormService platForm { get; set; }
    [Inject]
    public IFunctionState funState { get; set; }
    [Inject]
    public IFunctionSetting funData { get; set; }

    infFunctionSetting m_FunctionSetting;

    /// <summary>
    /// Row buttons keyed by m_Name. dicObj below holds the value texts keyed by m_ItemName, each
    /// one parented under its matching button.
    /// </summary>
    private Dictionary<string ,GameObject> dicBtnObj = new Dictionary<string, GameObject>();
    private Dictionary<string ,GameObject> dicObj = new Dictionary<string, GameObject>();

    private bool m_isShowObjs = false;
    private Object prefab;
    private Object prefabBtn;

    /// <summary>
    /// Number of rows built. The loop in OnRegister reads index m_num-1 from m_Name, value,
    /// m_ItemName, m_ItemCoordinates and showValue, and each of these holds exactly seven entries.
    /// A larger value throws IndexOutOfRangeException.
    /// </summary>
    int m_num = 7;
    /// <summary>
    /// Anchored x,y of each row button. The first seven rows step down by 66 units: -135, -201,
    /// -267 and so on.
    /// </summary>
    float[,] m_Coordinates = new float[,] { { 161 , -135}, { 161, -201}, { 161, -267 }, { 161, -333 }, { 161, -399 }, { 161 , -465},{ 161 , -531}, { 161 , -591} };

    /// <summary>
    /// These become the button object names and the dicBtnObj keys. The button view dispatches its
    /// name on click, so these strings must match the case labels in onViewIsClick.
    /// </summary>
    string[] m_Name = new string[] {
    "GameRTP", 
    "MaxBetMultipleLimit", 
    "MaxCentLimit", 
    "MaxDoubleUpCentLimit", 
    "MaxtHandPayCentLimit", 
    "DoubleUpTimesLimit",
        "Denomination"
    };
    /// <summary>
    /// Button labels, in the same order as m_Name.
    /// </summary>
    string[] value = new string[] {
    "中獎率", 
    "最大押注倍數", 
    "最大籌碼", 
    "最大比倍籌碼", 
    "最大贏籌碼", 
    "比倍次數", 
    "籌碼比率"
    };

    /// <summary>
    /// Position of each value text relative to its own row button, not relative to the view.
    /// </summary>
    float[,] m_ItemCoordinates = new float[,] {
        { 136 , 0 }, { 136 , 0 }, { 136, 0 },  { 136 , 0}, { 136, 0 },
        { 136 , 0 }, { 136 , 0 }
    };
    /// <summary>
    /// Must list the same strings as m_Name, in the same order. OnRegister looks up
    /// dicBtnObj[m_ItemName[i]], and a mismatch throws KeyNotFoundException.
    /// </summary>
    string[] m_ItemName = new string[] {
    "GameRTP", 
    "MaxBetMultipleLimit", 
    "MaxCentLimit", 
    "MaxDoubleUpCentLimit", 
    "MaxtHandPayCentLimit", 
    "DoubleUpTimesLimit",
    "Denomination"
    };
    
    /// <summary>
    /// The single flag keeps subscribe and unsubscribe symmetric. OnRemove is itself reached
    /// through the ON_DESTROY listener registered here.
    /// </summary>
    private void Listen(bool IsListen)
    {
        contextDispatcher.UpdateListener(IsListen, ButtonEvents.CLICK_FUNCTION_SCENE, onViewIsClick);
        contextDispatcher.UpdateListener(IsListen, NumEvent.NUMBER, onNumberClick);
        contextDispatcher.UpdateListener(IsListen, DenomSelectionEvent.CONFIRM, onDenomConfirm);
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
    }
    public override void OnRegister() {
        prefab = Resources.Load<GameObject>("Prefabs/GameMenu/newFunction/UText");
        prefabBtn = Resources.Load<GameObject>("Prefabs/GameMenu/newFunction/UBtn_Short");

        Listen(true);

        m_FunctionSetting = platForm.GetFunctionSetting();

        // Seeds the editing copy from the stored flags. funState.DenomSelection must be at least
        // as long as funData.DenomSelection.
        for (int i = 0; i < funData.DenomSelection.Length; i++)
        {
            funState.DenomSelection[i] = funData.DenomSelection[i];
        }
 

        // Indices line up with m_ItemName. The last entry is empty because the Denomination row
        // shows no value text. The limit values go through geStringViewFormat, so a zero limit
        // reads "OFF".
        string [] showValue = new string[] {
        platForm.GetGameRTP(false),
        platForm.GetMaxBetMultipleLimit(false).ToString(),
        geStringViewFormat(funData.MaxCentLimit),
        geStringViewFormat(funData.MaxDoubleUpCentLimit),
        geStringViewFormat(funData.MaxtHandPayCentLimit),
        geStringViewFormat(platForm.GetDoubleUpTimesLimit(false)),
        string.Empty
        };

        // Each button is created before its text because the text is parented to it.
        // Dictionary.Add throws if two rows share a name.
        for (int i = 0; i < m_num; i++)
        {
            dicBtnObj.Add(m_Name[i], GetBtnObj(i, m_Name[i], m_Coordinates[i, 0], m_Coordinates[i, 1], value[i], prefabBtn));
            dicObj.Add(m_ItemName[i], GetTextObj(i, m_ItemName[i], m_ItemCoordinates[i, 0], m_ItemCoordinates[i, 1], showValue[i], prefab, dicBtnObj[m_ItemName[i]]));
        }

        // Both panels start hidden. FindChild in these helpers needs every listed child to exist
        // under the view, or the .gameObject access throws NullReferenceException.
        UpdateShowNumberObjs(false);
        UpdateShowDenomeSelectionObjs(false);
    }

    /// <summary>
    /// Clears every editing flag in funState, not funData, so denomination toggles that were never
    /// confirmed are dropped.
    /// </summary>
    public override void OnRemove() {
        Debug.Log("newFunctionSettingCanvasMediator OnRemove");
        funState.NumberInputing = false;

        for (int i = 0; i < funState.DenomSelection.Length; i++)
        {
            funState.DenomSelection[i] = false;
        }
        Listen(false);

        UpdateShowNumberObjs(true);
        UpdateShowDenomeSelectionObjs(true);
    }
          
    ~newFunctionSettingCanvasMediator() {
        Debug.Log("~newFunctionSettingCanvasMediator");
    }

    /// <summary>
    /// Zero shows as "OFF". Any other value gets invariant-culture thousands separators, so the
    /// comma appears regardless of device locale; for example, 1234567 becomes "1,234,567".
    /// </summary>
    public string geStringViewFormat(int value)
    {
        if (value == 0)
            return "OFF";
        else
            return value.ToString("#,0", CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Same formatting for unsigned 64-bit values.
    /// </summary>
    public string geStringViewFormat(ulong value)
    {
        if (value == 0)
            return "OFF";
        else
            return value.ToString("#,0", CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// The object name set here is what the button view later dispatches on click. Assigning
    /// transform.parent keeps the world transform, so local scale is forced back to 1 after
    /// reparenting.
    /// </summary>
    private GameObject GetBtnObj(int index, string name ,float x, float y, string value , Object prefab)
    {
        GameObject obj = (GameObject)Object.Instantiate(prefab);
        obj.transform.parent = view.transform;
        obj.name = name;

        var rect = obj.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector3(x, y);
        rect.transform.localScale = new Vector3(1, 1, 1);

        obj.GetComponentInChildren<Text>().text = value;

        return obj;
    }

    /// <summary>
    /// Because the text is parented to the row button, x and y are offsets from that button. The
    /// Text is read from the root object, while the button's label is found in its children.
    /// </summary>
    private GameObject GetTextObj(int index,string name, float x, float y, string value, Object prefab , GameObject obj)
    {
        GameObject temp = (GameObject)Object.Instantiate(prefab);
        temp.transform.parent = obj.transform;
        temp.name = name;

        var rect = temp.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector3(x, y);
        rect.transform.localScale = new Vector3(1, 1, 1);

        temp.GetComponent<Text>().text = value;

        return temp;
    }
    #region OnClick
    /// <summary>
    /// Only Confirm acts here. It hides the pad and clears NumberInputing, which lets onViewIsClick
    /// accept row clicks again.
    /// </summary>
    public void onNumberClick(IEvent evt) { 
        switch ((string)evt.data)
        {
            case "UBtn_Confirm":
                UpdateShowNumberObjs(false);
                m_isShowObjs = false;
                funState.NumberInputing = false;
                break;
        }
    }
    /// <summary>
    /// Commits the edited flags to funData. If every flag ends up false, index 0 is forced true so
    /// one denomination always stays selected. For example, with nine false flags, count becomes 9,
    /// which equals the length, so [0] is set. The save request goes out only after this
    /// correction.
    /// </summary>
    public void onDenomConfirm() { 

        UpdateShowDenomeSelectionObjs(false);
        funState.NumberInputing = false;

        for (int i = 0; i < funData.DenomSelection.Length; i++)
        {
            funData.DenomSelection[i] = funState.DenomSelection[i];
        }

        int count = 0;
        for (int i = 0; i < funData.DenomSelection.Length; i++)
        {
            if (funData.DenomSelection[i] == false)
                count++;
        }
        if (count == funData.DenomSelection.Length)
            funData.DenomSelection[0] = true;

        contextDispatcher.Dispatch(SaveEvent.SAVE_DENOM_SELECTION);
    }
    /// <summary>
    /// Returns early while a pad or panel is open. The three cent-limit rows open the number pad,
    /// Denomination opens the denomination panel, and any other row is only recorded as selected.
    /// The loop then restyles the button whose GameObject name equals SelectBtnName.
    /// </summary>
    public void onViewIsClick(IEvent evt) 
    {
        string name = (string)evt.data;
        if (funState.NumberInputing)
            return;

        switch (name)
        {
            case "MaxCentLimit":
            case "MaxDoubleUpCentLimit":
            case "MaxtHandPayCentLimit":
                UpdateShowNumberObjs(true);
                m_isShowObjs = true;
                funState.SelectBtnName = name;
                funState.NumberInputing = true;
                break;
            case "Denomination":
                UpdateShowDenomeSelectionObjs(true);
                funState.SelectBtnName = name;
                funState.NumberInputing = true;
      
                break;
            default:
                funState.SelectBtnName = name;
                break;
        }

        foreach (KeyValuePair<string, GameObject> kvp in dicBtnObj)
        {
            Button temp = kvp.Value.GetComponent<Button>();

            if (temp.name == funState.SelectBtnName)
            {
                temp.GetComponentInChildren<Text>().color = Color.black;
                // The sprite is loaded from Resources on every matching click.
                temp.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/GameMenu/images/others/blue-back-c");
            }
            if (temp.name != funState.SelectBtnName)
            {
            }
        }
    }


    #endregion

    #region UpdateDenomeSelection

    /// <summary>
    /// Toggles the nine denomination buttons and their confirm button. When shown, each button's
    /// highlight is taken from funData, the committed flags, rather than from funState.
    /// </summary>
    public void UpdateShowDenomeSelectionObjs(bool isActive) 
    {
        view.transform.FindChild("UBtn_Denom_0.01").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_0.025").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_0.05").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_0.1").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_0.25").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_0.5").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_1").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_2.5").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_5").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Denom_Confirm").gameObject.SetActive(isActive);
        if (isActive)
        {
            SetColor4DenomBtn("UBtn_Denom_0.01");
            SetColor4DenomBtn("UBtn_Denom_0.025");
            SetColor4DenomBtn("UBtn_Denom_0.05");
            SetColor4DenomBtn("UBtn_Denom_0.1");
            SetColor4DenomBtn("UBtn_Denom_0.25");
            SetColor4DenomBtn("UBtn_Denom_0.5");
            SetColor4DenomBtn("UBtn_Denom_1");
            SetColor4DenomBtn("UBtn_Denom_2.5");
            SetColor4DenomBtn("UBtn_Denom_5");
        }
    }

    /// <summary>
    /// Maps a button name to its index in funData.DenomSelection, for example "UBtn_Denom_0.25" to
    /// 4. The array needs at least nine entries, and unlisted names are ignored.
    /// </summary>
    public void SetColor4DenomBtn(string BtnName) 
    {
        switch (BtnName)
        {
            case "UBtn_Denom_0.01":
                ChangeColor(funData.DenomSelection[0], BtnName);
                break;
            case "UBtn_Denom_0.025":
                ChangeColor(funData.DenomSelection[1], BtnName);
                break;
            case "UBtn_Denom_0.05":
                ChangeColor(funData.DenomSelection[2], BtnName);
                break;
            case "UBtn_Denom_0.1":
                ChangeColor(funData.DenomSelection[3], BtnName);
                break;
            case "UBtn_Denom_0.25":
                ChangeColor(funData.DenomSelection[4], BtnName);
                break;
            case "UBtn_Denom_0.5":
                ChangeColor(funData.DenomSelection[5], BtnName);
                break;
            case "UBtn_Denom_1":
                ChangeColor(funData.DenomSelection[6], BtnName);
                break;
            case "UBtn_Denom_2.5":
                ChangeColor(funData.DenomSelection[7], BtnName);
                break;
            case "UBtn_Denom_5":
                ChangeColor(funData.DenomSelection[8], BtnName);
                break;
        }
    }
    public void ChangeColor(bool isHightLight, string BtnName)
    {
        if (isHightLight)
        {

        }
        else
        {

        }
    }
    #endregion

    /// <summary>
    /// Toggles the twelve keypad objects. Their names must match the case labels in the number
    /// view's click handler.
    /// </summary>
    public void UpdateShowNumberObjs(bool isActive) {
        view.transform.FindChild("UBtn_Num0").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num1").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num2").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num3").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num4").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num5").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num6").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num7").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num8").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Num9").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Confirm").gameObject.SetActive(isActive);
        view.transform.FindChild("UBtn_Clear").gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Hiding disables the Button, sets the first CanvasRenderer found by GetComponentInChildren to
    /// alpha 0, and makes the text transparent. Showing reverses this with alpha 1 and black text.
    /// </summary>
    public static void Show(Button but,bool isShow)
    {
        if (!isShow)
        {
            but.enabled = false;
            but.GetComponentInChildren<CanvasRenderer>().SetAlpha(0);
            but.GetComponentInChildren<Text>().color = Color.clear;
        }
        else
        {
            but.enabled = true;
            but.GetComponentInChildren<CanvasRenderer>().SetAlpha(1);
            but.GetComponentInChildren<Text>().color = Color.black;
        }
    }

}
