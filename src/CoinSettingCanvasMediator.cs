/*
 * Builds the coin settings screen. On registration it reads seven current values from the platform
 * service. For each row it then creates a button under the view, labelled with its caption, and a
 * Text child under that button showing the value. Buttons and value texts take their names from
 * m_ItemName and m_Name, the strings CoinSettingTextMediator matches to update a value later. The
 * tables are parallel by index.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CoinSettingCanvasMediator : EventMediator
{

    private static GameObject test;
    /// <summary>
    /// Loop bound shared by all the seven-entry tables; a larger value throws
    /// IndexOutOfRangeException.
    /// </summary>
    int number = 7;

    /// <summary>
    /// 各按鈕的x.y坐標
    /// </summary>
    float[,] m_ItemCoordinates = new float[7, 2] { { 161, -135 }, { 161, -192 }, { 161, -249 }, { 161, -306 }
                                             ,{ 161, -363 } ,{ 161, -420 } ,{ 161, -477 } };
    /// <summary>
    /// 按鈕底下顯示文字的坐標
    /// </summary>
    float[,] m_Coordinates = new float[7, 2] { { 161, 00 },  { 161, 00 }, { 161, 00 },{ 161, 00 }
                                               , {161, 00 }, {161, 00 }, {161, 00 } };
    /// <summary>
    /// 按鈕的名稱
    /// </summary>
    string[] m_ItemName = new string[7] { "CoinWay1", "TicketAcceptorInhibit", "TicketAcceptor1" ,"AttendantKeyIn"
                                        ,"AttendantKeyOut" , "CoinOut", "CoinOutSwitch" };
    /// <summary>
    /// 按鈕顯示的文字
    /// </summary>
    string[] value = new string[7] { "錢道", "紙鈔機抑制", "紙鈔機", "開分鍵", "洗分鍵", "退幣鍵", "退幣開關" };
    /// <summary>
    /// 按键底下的switch text 按键配套文字，用于显示效果
    /// </summary>
    string[] m_Name = new string[7] { "CoinWay1", "TicketAcceptorInhibit", "TicketAcceptor1" ,"AttendantKeyIn"
                                        ,"AttendantKeyOut" , "CoinOut", "CoinOutSwitch" };
    /// <summary>
    /// 借助Dictionary 对对象名字进行关联，就可以进行读取想要的对象
    /// </summary>
    Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by the same IDs as dicObj; a repeated ID would make Dictionary.Add throw.
    /// </summary>
    Dictionary<string, GameObject> dicTextObj = new Dictionary<string, GameObject>();
    /// <summary>
    /// Resources文件下的预设路径
    /// </summary>
    UnityEngine.Object btnPrefab;
    UnityEngine.Object textPrefab;

    [Inject]
    public CoinSettingCanvasView view
    {
        get;
        set;
    }

    [Inject]
    public IPlatFormService platForm
    {
        get;
        set;
    }


    ~CoinSettingCanvasMediator()
    {
        Debug.Log("~CoinSettingCanvasMediator");
    }

    /// <summary>
    /// 如果value为0则显示OFF，否则显示数值
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public string geStringViewFormat(int value)
    {
        // Example: 0 gives "OFF", 5 gives "5"; any nonzero value, negatives included, is shown as
        // its number.
        if (value == 0) return "OFF";
        return value.ToString();
    }

    public override void OnRegister()
    {
        btnPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Coin/UIBtn_Short");
        textPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Coin/UIText");
        // Order must match m_ItemName. Entries 1 and 6 are strings from the service used as is,
        // while the others are integers passed through geStringViewFormat.
        string[] textValue = new string[] { geStringViewFormat(platForm.GetCoinWay1Value(false)),
                                            platForm.GetTAInhibit(false),
                                            geStringViewFormat(platForm.GetTA1Value(false)),
                                            geStringViewFormat(platForm.GetKeyInValue(false)),
                                            geStringViewFormat(platForm.GetKeyOutValue(false)),
                                            geStringViewFormat(platForm.GetCoinOutValuse(false)),
                                            platForm.GetCoinOutSwitchValuse(false)};
        for (int i = 0; i < number; i++)
        {
            dicObj.Add(m_ItemName[i], GetBtnObj(i, m_ItemName[i], m_ItemCoordinates[i, 0], m_ItemCoordinates[i, 1], value[i], btnPrefab));
            // The value text is parented to the button created on the line above, looked up
            // through dicObj, so the two Add calls must stay in this order; its coordinates (161,
            // 0) are relative to that button.
            dicTextObj.Add(m_ItemName[i], GetTextObj(i, m_Name[i], m_Coordinates[i, 0], m_Coordinates[i, 1], textValue[i], textPrefab, dicObj[m_ItemName[i]]));
        }
    }

    /// <summary>
    /// The label is set through GetComponentInChildren&lt;Text&gt; before the value text is
    /// attached, so the lookup finds the prefab's own Text rather than the value child.
    /// </summary>
    GameObject GetBtnObj(int index, string name, float x, float y, string value, UnityEngine.Object prefab)
    {

        GameObject copy = (GameObject)GameObject.Instantiate(prefab);
        copy.transform.parent = view.transform;

        copy.name = name;
        copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        copy.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        copy.GetComponentInChildren<Text>().text = value;
        return copy;
    }

    /// <summary>
    /// Like GetBtnObj, but the copy is parented to obj instead of the view and its own Text gets
    /// the value.
    /// </summary>
    GameObject GetTextObj(int index, string name, float x, float y, string value, UnityEngine.Object prefab, GameObject obj)
    {
        GameObject copy = (GameObject)GameObject.Instantiate(prefab);
        copy.transform.parent = obj.transform;

        copy.name = name;
        copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        copy.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        copy.GetComponent<Text>().text = value;
        return copy;
    }
}
