/*
 * Reads the recorded setting times once from the platform service and lays them out under the view
 * as a grid of text objects. The grid has nine rows, one per recorded event, and four columns for
 * month, day, hour and minute. getDataByIndex fixes the row order, and each cell is a new copy of
 * the TimeText prefab placed by its row and column.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;


/// <summary>
///  紀錄設定Mediator，主要用於【開機記錄】【紀錄日期】 類別物品存在地點
/// </summary>
public class RecordsSettingCanvasMediator : EventMediator
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject]
    public IPlatFormService platForm { get; set; }

    [Inject]
    public RecordsSettingCanvasView view { get; set; }

    #region private value
    private Platform.infRecordsSetting record ;
    #endregion

    /// <summary>
    /// Shared by all instances. Each registration takes the next number into myIndexObj.
    /// </summary>
    private static int indexObj = 0 ;
    private int myIndexObj ;

    public override void OnRegister()
    {
        myIndexObj = indexObj++;
        // Fetched only here, so the grid shows the values as of registration.
        record = platForm.getRecordsSettingData();
        Debug.Log("RecordsSttingCanvasView OnRegister");
        Object time_text_prefab = Resources.Load<GameObject>("Prefabs/GameMenu/Record/TimeText");
        GameObject temp_text;
        Platform.udsTime timeTable;
        for (int x = 0 ; x < 9 ; x ++){
            timeTable =  getDataByIndex(x);
            for (int y = 0 ; y < 4 ; y ++){
                temp_text = Instantiate(time_text_prefab) as GameObject;
                temp_text.transform.parent = view.transform ;
                // Column comes before row in the name, for example TimeText_3_2.
                temp_text.name = "TimeText_"+y+"_"+x;
                // Columns step 100 to the right from 740 and rows 52 down from -195. For example,
                // column 3 of row 2 sits at (1040, -299).
                temp_text.GetComponent<RectTransform>().anchoredPosition = new Vector3(740 + y  * 100 ,-195 - x * 52,0);
                // Reset after parenting, because reparenting keeps the world scale.
                temp_text.GetComponent<RectTransform>().localScale = new Vector3(1.0f,1.0f,1.0f);

                // Values are shown without padding, so minute 5 reads 5, not 05.
                switch (y){
                    case 0: 
                        temp_text.GetComponent<Text>().text = timeTable.Month.ToString ();
                        break ;
                    case 1: 
                        temp_text.GetComponent<Text>().text = timeTable.Day.ToString ();
                        break ;
                    case 2: 
                        temp_text.GetComponent<Text>().text = timeTable.Hour.ToString ();
                       break ;
                    case 3: 
                        temp_text.GetComponent<Text>().text = timeTable.Minute.ToString ();
                        break ;
                    default : break ;
                }
            }
        }
    }

    /// <summary>
    /// Gives the grid's row order. An index outside 0 to 8 returns the default time.
    /// </summary>
    private Platform.udsTime getDataByIndex(int index){
         switch(index){
            case 0  : return record.LastInitMachineTime;
            case 1  : return record.LastModifyCoinSetingTime;
            case 2  : return record.LastModifyRTPSettingTime;
            case 3  : return record.LastModifyFunctionSettingTime;
            case 4  : return record.LastOpenFrontDoorTime;
            case 5  : return record.LastOpenBackDoorTime;
            case 6  : return record.LastMachinePowerOnTime;
            case 7  : return record.LastClearShiftRecordsTime;
            case 8  : return record.LastClearAuditTime;
        }
        return default(Platform.udsTime) ;
    }
}
