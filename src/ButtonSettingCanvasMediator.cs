/*
 * Builds the button settings screen from four parallel 16-entry tables. On registration it loads
 * the prefabs and, for each row i, creates a caption Text and an image object under the view. Row
 * i uses text position i, image position i, caption i and ID i together. Both objects are stored
 * in dictionaries keyed by the caption. Image objects are named with the same ID strings that
 * ButtonImgLightMediator compares with its view name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System;

public class ButtonSettingCanvasMediator : EventMediator
{

    private static GameObject test;
    /// <summary>
    /// Loop bound for OnRegister; it indexes all four tables, so it must not exceed their length of
    /// 16 or an IndexOutOfRangeException is thrown.
    /// </summary>
    int number = 16;

    /// <summary>
    /// 各按鈕的x.y坐標
    /// </summary>
    float[,] m_ImgLightCoordinates = new float[16, 2] {{ 359, -145 }, { 359, -203 }, { 359, -261 }, { 359, -319 },
                                            {359, -377 },{ 359, -435 }, { 359, -493 }, { 359, -551 },
                                            { 740, -145 },{ 740, -203 }, { 740, -261 }, { 740, -319 },
                                            { 740, -377 },{ 740, -435 }, { 740, -493 }, { 740, -551 } };
    /// <summary>
    /// 按鈕底下文字的坐標
    /// </summary>
    float[,] m_TextCoordinates = new float[16, 2] { { 202, -168 }, { 202, -225 }, { 202, -282 }, { 202, -339 },
                                            {202, -396 }, { 202, -453 }, { 202, -510 }, { 202, -567 },
                                            { 584, -168 }, { 584, -225 }, { 584, -282 }, { 584, -339 },
                                            { 584, -396 },{ 584, -453 }, { 584, -510 }, { 584, -567 } };
    /// <summary>
    /// 按鈕顯示的文字
    /// </summary>
    string[] m_ItemName = new string[16] {"最大押注","退幣/退票","自動" ,"停1/選線" ,"停2/押注/得分","停3/紅", "停4/黑","停5/比倍","開始/全停" ,
        "開分鍵","洗分鍵", "服務員鑰", "查帳鍵",
        "設定菜單鍵","投幣", "退幣" };
    /// <summary>
    /// 按鈕的ID
    /// </summary>
    string[] m_ItemID = new string[16] {"MaximumBet","CreditOut","AutoPlay",  "StopFirstReel",
        "StopSecondReel",  "StopThirdReel",  "StopFourthReel",  "StopFifthReel","Spin", "AttendantKeyIn",
        "AttendantKeyOut", "AttendantKey", "CheckAccount", "SettingMenu"
        , "CoinIn", "CoinOut" };
    /// <summary>
    /// 借助Dictionary 对对象名字进行关联，就可以进行读取想要的对象
    /// </summary>
    Dictionary<string, GameObject> dicTextObj = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by caption like dicTextObj; Dictionary.Add throws ArgumentException on a repeated key,
    /// so the 16 captions must stay distinct.
    /// </summary>
    Dictionary<string, GameObject> dicImgObj = new Dictionary<string, GameObject>();

    /// <summary>
    /// Resources文件下的预设路径
    /// </summary>
    UnityEngine.Object textPrefab;
    UnityEngine.Object imgUnLightPrefab;
    UnityEngine.Object imgLightPrefab;


    [Inject]
    public ButtonSettingCanvasView view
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


    ~ButtonSettingCanvasMediator()
    {
        Debug.Log("~CoinSettingCanvasMediator");
    }

    public override void OnRegister()
    {
        textPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Button/Text");
        imgUnLightPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Button/ImgUnLight");
        imgLightPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Button/ImgLight");
         
        for (int i = 0; i < number; i++)
        {
            // The text object is named by its caption, the image by its ID. Example, row 8:
            // caption "開始/全停" at (584, -168), image named "Spin" at (740, -145), the first row of
            // the second column.
            dicTextObj.Add(m_ItemName[i], GetTextObj(i, m_ItemName[i], m_TextCoordinates[i, 0], m_TextCoordinates[i, 1], m_ItemName[i], textPrefab));
            dicImgObj.Add(m_ItemName[i], GetImgObj(i, m_ItemID[i], m_ImgLightCoordinates[i, 0], m_ImgLightCoordinates[i, 1], m_ItemName[i], imgUnLightPrefab));
        }
    }
    /// <summary>
    /// The index parameter is not read. After reparenting, the local scale is reset to 1 because
    /// assigning transform.parent keeps the world scale and would otherwise change the local one.
    /// </summary>
    GameObject GetTextObj(int index, string name, float x, float y, string value, UnityEngine.Object prefab)
    {
        GameObject copy = (GameObject)GameObject.Instantiate(prefab);
        copy.transform.parent = view.transform;

        copy.name = name;
        // anchoredPosition is a Vector2, so the Vector3 converts implicitly and its z of 0 is
        // dropped.
        copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        copy.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        copy.GetComponent<Text>().text = value;
        return copy;
    }
    /// <summary>
    /// Builds the object the same way as GetTextObj but sets no text, so value is not applied here.
    /// </summary>
    GameObject GetImgObj(int index, string name, float x, float y, string value, UnityEngine.Object prefab)
    {
        GameObject copy = (GameObject)GameObject.Instantiate(prefab);
        copy.transform.parent = view.transform;

        copy.name = name;
        copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        copy.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        return copy;
    }
}
