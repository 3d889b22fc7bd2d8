/*
 * Builds the system menu buttons from one prefab when the mediator registers. Password setting,
 * event list and game history always appear. The coin, function, accounting and button-test items
 * appear only if the admin flag is already set. Each button takes a fixed position from the
 * coordinate table, so missing items leave gaps instead of shifting the rest up. For example,
 * without admin login the buttons sit at y -135, -458 and -516.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;

//System列表Mediator
//主要執行繪製主畫面時，檢查管理員是否登入，如果未登入將略過 管理者專屬選項
public class SettingTestListMenuCanvasMediator : EventMediator
{
    [Inject]
    public SettingTestListMenuCanvasView view { get; set; }

    #region Private Variable

    private float btnGap = 57f;
    private float btnBaseY = -135f;
    /// <summary>
    /// Loop bound. The coordinate, name and label tables each have seven entries, so it must not
    /// exceed seven.
    /// </summary>
    private int number = 7;

    private float[,] m_ItemCoordinates ={   // 裡面存取每一個Button 位置
		{274, -135},
		{274, -192},
		{274, -249},
		{274, -344},
		{274, -401},
		{274, -458},
        {274, -516}
	};


    private string[] m_ItemName ={"PasswordSetting"  //0
                                ,"CoinSetting"       //1
                                ,"FunctionSetting"   //2
                                ,"AccountingSystemSetting"  //3
                                ,"ButtonSetting"     //4
                                ,"EventList"         //5
                                ,"GameHistory"       //6
                                };

    private string[] value ={"登入管理者權限",
                                "開分設定",
                                "功能設定",  
                                "帳務系統設定",
                                "按鈕測試",  
                                "總事件紀錄",   
                                "遊戲歷程紀錄"};

    #region variable
    /// <summary>
    /// Keyed by button name. Add throws on a repeated name, so names must stay unique.
    /// </summary>
    private Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();
    /// <summary>
    /// Loaded when the mediator registers.
    /// </summary>
    private Object prefab;
    #endregion
    #endregion

    [Inject]
    public IMenuPasswordSettingState state { get; set; }

    public override void OnRegister()
    {
        prefab = Resources.Load<GameObject>("Prefabs/GameMenu/UBtn_SettingTestListMenu");
        for (int i = 0; i < number; i++)
        {

            if (m_ItemName[i] == "PasswordSetting" ||
                m_ItemName[i] == "EventList" ||
                m_ItemName[i] == "GameHistory"
                )
            {
                dicObj.Add(m_ItemName[i], GetObj(i, m_ItemName[i], m_ItemCoordinates[i, 0], m_ItemCoordinates[i, 1], value[i].ToString()));
            }
            else
            {
                // Read once, so a later login adds no buttons until the canvas registers again.
                if (state.isAdminSuccessLogin)
                    dicObj.Add(m_ItemName[i], GetObj(i, m_ItemName[i], m_ItemCoordinates[i, 0], m_ItemCoordinates[i, 1], value[i].ToString()));
            }
        }
        return;
    }

    private string GetItemValue()
    {
        return null;
    }

    private GameObject GetObj(int index, string name, float x, float y, string value)
    {
        GameObject go = (GameObject)GameObject.Instantiate(prefab);
        go.transform.parent = view.transform;
        // This name is what the button view switches on to pick its event.
        go.name = name;
        go.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        // Reset after parenting, because reparenting keeps the world scale.
        go.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        go.GetComponentInChildren<UnityEngine.UI.Text>().text = value;
        return go;
    }
}
