/*
 * Builds the machine-testing menu when registered: it loads a long-button prefab and instantiates
 * three copies under the canvas view. Each copy is named, placed and labelled from parallel arrays
 * indexed by i. The names set here are the strings MachineTestingBtnView switches on to pick the
 * test scene, so renaming an entry stops its click from loading anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using UnityEngine.EventSystems;

public class MachineTestingCanvasMediator : EventMediator
{
    [Inject]
    public MachineTestingCanvasView view { get; set; }

	[Inject]
	public IPlatFormService platForm {get; set;}

    private int number = 3;
    /// <summary>
    /// Each row is an anchoredPosition x, y pair; the buttons stack 57 units apart, at -135, -192
    /// and -249.
    /// </summary>
    private float[,] m_ItemCoordinates = new float[,] { { 274f, -135 }, { 274f, -192 }, { 274f, -249 } };
    private string[] m_ItemName = new string[] { "ButtonSetting", "SoundTesting", "ScreenTesting" };

    private string[] value = new string[] { "按鍵測試", "音效測試", "圖形測試" };

    Dictionary<string, GameObject> dicObj = new Dictionary<string, GameObject>();

    Object btnPrefab;
	
    public override void OnRegister ()
	{
        btnPrefab = Resources.Load<GameObject>("Prefabs/GameMenu/MachineTesting/UBtn_Long");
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
        // Parenting through transform.parent keeps the world transform, so the scale is forced
        // back to 1.
        temp.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
        temp.GetComponentInChildren<Text>().text = value;

        return temp;
    }
}
