/*
 * Builds the function-setting list during OnRegister. It loads a button prefab and a text prefab,
 * and reads the current value of six settings from the platform with false. For each setting it
 * creates a labelled button under the view at a fixed position, then a text object under that
 * button holding the value. Both objects are named after the setting, and each is kept in its own
 * dictionary under that name. Those names let a click on a button be matched to its text.
 */
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

using UnityEngine;
using UnityEngine.UI;

using Platform;

public class FunctionSettingCanvasMediator : EventMediator 
{
    #region strage注入
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set;}
	
	[Inject]
	public IPlatFormService platForm{ get; set; }
	
	[Inject]
	public FunctionSettingCanvasView view { get; set; }
    #endregion
    //---------------------------------------------------------------    
	private infFunctionSetting m_FunctionSetting;
	/// <summary>
	/// This bounds the build loop. Each parallel array must have at least this many entries, or
	/// indexing throws IndexOutOfRangeException.
	/// </summary>
	private int m_num = 6;
	/// <summary>
	/// Anchored x,y position of each button inside the view, one row per setting.
	/// </summary>
	private  float [,] m_Coordinates = new float[,] {{161,-135},{161,-201},{161,-267},{161,-413},{161,-479},{161,-545},{161,-611}};
	private  string [] m_Name = new string[]{"GameRTP","MaxBetMultipleLimit","MaxCentLimit","MaxDoubleUpCentLimit","DoubleUpTimesLimit","Denomination"}; 
	/// <summary>
	/// Button labels, parallel by index to m_Name.
	/// </summary>
	private  string [] value = new string[]{"中獎率","最大押注倍數","最大籌碼","最大比倍籌碼","比倍次數","最大籌碼比率"}; 
	/// <summary>
	/// Position of each value text relative to its parent button.
	/// </summary>
	private  float [,] m_ItemCoordinates = new float[,] {{136,0 },{136,0 }, {136 ,0 },{136 ,0 },{136,0 },{136,0},{136,0 }};
	/// <summary>
	/// The keys must match m_Name, because each text is parented to dicBtnObj[m_ItemName[i]]; a
	/// mismatch throws KeyNotFoundException.
	/// </summary>
	private  string [] m_ItemName = new string[]{"GameRTP","MaxBetMultipleLimit","MaxCentLimit","MaxDoubleUpCentLimit","DoubleUpTimesLimit","Denomination"};
	
	Dictionary<string,GameObject> dicBtnObj = new Dictionary<string,GameObject>();
	Dictionary<string,GameObject> dicObj = new Dictionary<string,GameObject>();

	UnityEngine.Object prefab;
    UnityEngine.Object prefabBtn;
	~FunctionSettingCanvasMediator()
	{
		Debug.Log("~FunctionSettingCanvasMediator");
	}
	
    #region String的格式轉換
	/// <summary>
	/// A value of 0 is shown as "OFF". The ulong overload below does the same for getters that
	/// return ulong.
	/// </summary>
	public string geStringViewFormat(int value)
	{
		if(value == 0)
		{
			return "OFF";
		}
		return value.ToString();
	}
	
	public string geStringViewFormat(ulong value)
	{
		if(value == 0)
		{
			return "OFF";
		}
		return value.ToString();
	}
	#endregion
	
	public override void OnRegister()
	{
		// A wrong path makes Resources.Load return null, and Instantiate then throws in GetBtnObj
		// or GetTextObj.
		prefab = Resources.Load<GameObject>("Prefabs/GameMenu/function/UText");
		prefabBtn = Resources.Load<GameObject>("Prefabs/GameMenu/function/UBtn_Short");
		m_FunctionSetting = platForm.GetFunctionSetting();
		// Its order must match m_Name. Values are read with false here, and the text mediator
		// reads them again with true on click.
		string[] textValue = new string[]{ 
												platForm.GetGameRTP(false),
												platForm.GetMaxBetMultipleLimit(false).ToString(),
		                                     	geStringViewFormat(platForm.GetMaxCentLimit(false)),
												geStringViewFormat(platForm.GetMaxDoubleUpCentLimit(false)),
												geStringViewFormat(platForm.GetDoubleUpTimesLimit(false)),
												platForm.GetDenomination(false).ToString()
											    };
		for (int i = 0; i < m_num; i++)
		{
			// The button is added first because the text lookup on the same iteration needs it as
			// its parent. A repeated name makes Dictionary.Add throw.
			dicBtnObj.Add(m_Name[i],GetBtnObj(i,m_Name[i],m_Coordinates[i,0],m_Coordinates[i,1],this.value[i],prefabBtn));
			dicObj.Add(m_ItemName[i],GetTextObj(i,m_ItemName[i],m_ItemCoordinates[i,0],m_ItemCoordinates[i,1],textValue[i],prefab,dicBtnObj[m_ItemName[i]]));
		}

	}

	public override void OnRemove()
	{
	}

	private GameObject GetBtnObj(int index,string name,float x,float y,string value,UnityEngine.Object prefab)
	{
		GameObject copy = (GameObject)GameObject.Instantiate(prefab);
		// Setting transform.parent keeps the world position and can change the local scale.
		// Because of that, the anchored position and a scale of 1 are set afterward.
		copy.transform.parent = this.view.transform;
		copy.name = name;       

		// The Vector3 converts implicitly to the Vector2 that anchoredPosition takes, so z is
		// dropped.
		copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x,y);
		copy.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);		
		copy.GetComponentInChildren<Text>().text = value;

        return copy;
	}
	
	private GameObject GetTextObj(int index,string name,float x,float y,string value,UnityEngine.Object prefab,GameObject obj)
	{
		GameObject copy = (GameObject)GameObject.Instantiate(prefab);
        // The text is nested under its button, so its coordinates are offsets from that button.
        copy.transform.parent = obj.transform;
		copy.name = name;       
		
		copy.GetComponent<RectTransform>().anchoredPosition = new Vector3(x,y);
		copy.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);		
		copy.GetComponent<Text>().text = value;
        return copy;
	}

	public void onViewIsClick(IEvent evt)
	{
        // Forwards the given event unchanged to the context-wide dispatcher.
        contextDispatcher.Dispatch(evt);
	}
}
