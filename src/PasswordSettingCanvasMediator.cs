/*
 * Builds the password-setting menu when registered. Three copies of a long-button prefab are
 * instantiated under the canvas view, and each is given a name, an anchored position and a label
 * from parallel arrays that share index i. The GameObject names become the payload
 * PasswordSettingBtnView sends with CLICK_BUTTON, so they identify which entry was pressed. Each
 * created button is stored in dicObj under its name, and Dictionary.Add throws if a name repeats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using UnityEngine.EventSystems;

public class PasswordSettingCanvasMediator : EventMediator
{
    [Inject]
    public PasswordSettingCanvasView view { get; set; }

	[Inject]
	public IPlatFormService platForm {get; set;}

    /// <summary>
    /// Must not exceed the length of the three arrays below, since all of them are read with the
    /// same index.
    /// </summary>
    private int number = 3;
    private float[,] m_ItemCoordinates = new float[,] { { 274f, -135 }, { 274f, -192 }, { 274f, -249 } };
    private string[] m_ItemName = new string[] { "AdministratorOriginalPassword", "AdministratorChangPassword", "InitializeMachine" };

    private string[] value = new string[] { "登入管理者權限", "修改管理者密碼", "初始化機台" };

    Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();

    Object btnPrefab;
	
    public override void OnRegister ()
	{
        btnPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/Password/UBtn_Long");
        for (int i = 0; i < number; i++)
        {
            dicObj.Add(m_ItemName[i], GetBtnObj(i, m_ItemName[i], m_ItemCoordinates[i, 0], m_ItemCoordinates[i, 1], value[i].ToString(), btnPrefab));
        }
	}

    GameObject GetBtnObj(int index, string name, float x, float y, string value, Object prefab)
    {
        GameObject temp = (GameObject)Object.Instantiate(prefab);
        temp.transform.parent = view.transform;
        temp.name = name;
        temp.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
        // Setting transform.parent keeps the world transform, which can change localScale under a
        // scaled canvas, so the scale is reset to 1 here.
        temp.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
        temp.GetComponentInChildren<Text>().text = value;

        return temp;
    }
}
