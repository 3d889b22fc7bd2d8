/*
 * Mediates the root view. It shows init log text in the msg TextMesh, hides it when init is done,
 * and moves it between menu and base-game positions. View events become boards built from the
 * ErrorBoard prefab. Server lock commands come from a shared queue: a lock applies only when idle
 * in the base game, otherwise it is queued again and machineWantLock is set. Each applied command
 * is answered over the web socket.
 */
using UnityEngine;
using System;
using strange.extensions.dispatcher.eventdispatcher.api;
using static GamesEvent;
using static SystemEvent;
using static ButtonEvent;
using LitJson;
using strange.extensions.mediation.impl;

public class RootMediator : EventMediator{
	private TextMesh msg;
	/// <summary>
	/// Set when the first error board is made and reset nowhere here, so later errors add no
	/// further board.
	/// </summary>
	protected bool haveErrorBoard;
	
	[Inject]public RootView view{get;set;}
	[Inject]public IGameData game{get;set;}
	[Inject]public IGameState state{get; set;}
	[Inject]public IFunctionSetting functionSet{get; set;}
	[Inject]public ISystemObj systemobj{get; set;}
	[Inject]public IWebSocket webSocket{ get; set;}
	
	public override void OnRegister (){
		msg = view.transform.FindChild("msg").GetComponent<TextMesh>();
		
		Listen(true);
	}
	
	public override void OnRemove(){
		msg = null;
		
		Listen(false);
	}
	
	private void Listen (bool IsListen){
		dispatcher.UpdateListener(IsListen, SystemEvents.INIT_LOG, showMsg);
		dispatcher.UpdateListener(IsListen, GameEvents.INIT_DONE, hideMsg);
		
		dispatcher.UpdateListener(IsListen, GameEvents.TO_CHECK_ACCOUNT, changeMsgLocationInMenu);
		dispatcher.UpdateListener(IsListen, GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE, changeMsgLocationInMenu);
		dispatcher.UpdateListener(IsListen, GameEvents.ON_BASE_GAME, changeMsgLocationInBase);
		
		view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
		view.dispatcher.UpdateListener(IsListen, SystemEvents.HAVE_ERROR, createErrorObject);
		view.dispatcher.UpdateListener(IsListen, SystemEvents.HAVE_SERVER_COMMAND, checkServerLockCommand);
		view.dispatcher.UpdateListener(IsListen, GameEvents.CASH_OVER, createCashOverObject);
		view.dispatcher.UpdateListener(IsListen, GameEvents.HAND_PAY, createHandPayObject);
		view.dispatcher.UpdateListener(IsListen, GameEvents.SERVER_LOCK, createLockObject);
	}
	
	private void checkServerLockCommand(){
		// Handles at most one queued command per HAVE_SERVER_COMMAND event; an empty queue does
		// nothing.
		if(systemobj.serverLockCommands.Count > 0){
			IServerCommandData data = (IServerCommandData)systemobj.serverLockCommands.Dequeue();
			switch(data.eventType){
			case GameEvents.SERVER_LOCK:
				if(state.currentState == GameStates.GAME_IDLE && state.currentScene == GameScenes.BASE_GAME){
					state.machineLock = true;
					dispatcher.Dispatch(GameEvents.SERVER_LOCK);
					webSocket.responseState(data.webPageID, "Lock", true, "locked");
				}
				else{
					state.machineWantLock = true;
					// Goes back to the end of the queue and is tried again on a later command
					// event; no reply is sent yet.
					systemobj.serverLockCommands.Enqueue(data);
				}
					
				break;
			// An unlock applies at once in any state and drops a pending lock request as well; only
			// a lock in force is closed (back to idle), so a round under way goes on.
			case GameEvents.SERVER_LOCK_CLOSE:
				bool locked = state.machineLock;
				state.machineLock = false;
				state.machineWantLock = false;
				systemobj.serverLockCommands.Clear();
				if(locked)
					dispatcher.Dispatch(GameEvents.SERVER_LOCK_CLOSE);
				webSocket.responseState(data.webPageID, "Lock", true, "unlocked");
				break;
			}
		}
	}
	
	private void createErrorObject(IEvent evt){
		if(!haveErrorBoard){
			haveErrorBoard = true;
			GameObject errorBoard = Resources.Load<GameObject>("Prefabs/SlotGame/ErrorBoard");
			while(true){
				if(errorBoard != null){
					GameObject newErrorBoard = GameObject.Instantiate(errorBoard) as GameObject;
					newErrorBoard.GetComponent<ErrorBoardView>().evt = (ITotalEvent)evt.data;
					newErrorBoard.transform.parent = view.transform.parent;
					newErrorBoard.name = "ErrorBoard";
					newErrorBoard.transform.position = new Vector3(7.58f, -3.69f, -10);
					errorBoard = null;
					break;
				}
			}
		}
	}
	private void createHandPayObject(IEvent evt){
		// Boards are found by name, so this check only works because the new board gets the same
		// name below.
		if(GameObject.Find("HandPayBoard") == null){
			GameObject errorBoard = Resources.Load<GameObject>("Prefabs/SlotGame/ErrorBoard");
			while(true){
				if(errorBoard != null){
					ITotalEvent boardEvent = new TotalEvent();
					boardEvent.EventType = (int)EventTypes.HAND_PAY;
					boardEvent.EventForm = (int)EventForms.GAME;
					// Message shows the win from the event data against the hand-pay limit.
					boardEvent.EventContext = "贏分(" + evt.data + ") > 設定(" + functionSet.MaxtHandPayCentLimit + ")" + "";
					GameObject newErrorBoard = GameObject.Instantiate(errorBoard) as GameObject;
					newErrorBoard.GetComponent<ErrorBoardView>().evt = boardEvent;
					newErrorBoard.transform.parent = view.transform.parent;
					newErrorBoard.name = "HandPayBoard";
					newErrorBoard.transform.position = new Vector3(6.4f, -3.5f, -10);
					errorBoard = null;
					break;
				}
			}
		}
	}
	private void createCashOverObject(IEvent evt){
		if(GameObject.Find("CashOverBoard") == null){
			GameObject errorBoard = Resources.Load<GameObject>("Prefabs/SlotGame/ErrorBoard");
			while(true){
				if(errorBoard != null){
					ITotalEvent boardEvent = new TotalEvent();
					boardEvent.EventType = (int)EventTypes.CASH_OVER;
					boardEvent.EventForm = (int)EventForms.GAME;
					// Cash is floored before display, e.g. 123.9 shows as 123.
					boardEvent.EventContext = "額度(" + Convert.ToUInt64(Math.Floor(game.cash)) + ") > 設定(" + functionSet.MaxCentLimit + ")" + "";
					GameObject newErrorBoard = GameObject.Instantiate(errorBoard) as GameObject;
					newErrorBoard.GetComponent<ErrorBoardView>().evt = boardEvent;
					newErrorBoard.transform.parent = view.transform.parent;
					newErrorBoard.name = "CashOverBoard";
					newErrorBoard.transform.position = new Vector3(6.4f, -3.5f, -10);
					errorBoard = null;
					break;
				}
			}
		}
	}
	private void createLockObject(IEvent evt){
		// At most one lock board exists at a time, keyed by its name.
		if(GameObject.Find("LockBoard") == null){
			GameObject errorBoard = Resources.Load<GameObject>("Prefabs/SlotGame/ErrorBoard");
			while(true){
				if(errorBoard != null){
					ITotalEvent boardEvent = new TotalEvent();
					boardEvent.EventType = (int)EventTypes.SERVER_LOCK;
					boardEvent.EventForm = (int)EventForms.GAME;
					boardEvent.EventContext = "機台鎖定中";
					GameObject newErrorBoard = GameObject.Instantiate(errorBoard) as GameObject;
					newErrorBoard.GetComponent<ErrorBoardView>().evt = boardEvent;
					newErrorBoard.transform.parent = view.transform.parent;
					newErrorBoard.name = "LockBoard";
					newErrorBoard.transform.position = new Vector3(6.4f, -3.5f, -10);
					errorBoard = null;
					break;
				}
			}
		}
	}

	private void showMsg(IEvent evt){
		msg.text = evt.data.ToString();
	}
	
	private void hideMsg(IEvent evt){
		// Hides the msg object found by name rather than through the cached field.
		view.transform.FindChild("msg").gameObject.active = false;
	}
	
	private void changeMsgLocationInMenu(){
		// Menu scenes place the message in the upper left of the root view.
		msg.transform.localPosition = new Vector3(-6, 5, -2);
	}
	
	private void changeMsgLocationInBase(){
		msg.transform.localPosition = new Vector3(2, -1.2f, -10);
	}
	
}
