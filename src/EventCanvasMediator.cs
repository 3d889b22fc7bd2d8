/*
 * Shows the platform's recorded events as pages of six rows, each row holding an event code
 * string, a credit value and a time. OnRegister subscribes to the page events and the view's
 * destroy event, then reads the event count once. It then caches the eighteen row Text fields and
 * both page buttons before the first refreshView. The PRE_PAGE and NEXT_PAGE events move m_index
 * by six and redraw. refreshBtn hides whichever button would step outside 0 to the event count.
 */
using System;
using System.Collections.Generic;

using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

using UnityEngine;
using UnityEngine.UI;

using Platform;

public class EventCanvasMediator: EventMediator
{
	//------------------------------------------------------------------------
	
	#region 參數
	private Dictionary<string, Text> dicViewText = new Dictionary<string, Text>();
	#endregion

	//------------------------------------------------------------------------
	#region Strage注入
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }
	
	/// <summary>
	/// The view's own dispatcher carries ON_DESTROY, which is the signal used here to unsubscribe.
	/// </summary>
	[Inject]	
	public EventCanvasView view { get; set; }
	
	[Inject]
	public IPlatFormService platForm{get;set;}
	#endregion

	/// <summary>
	/// Offset of the page being shown. It starts at 0 and moves only in steps of six, and row k
	/// shows event number m_index + k + 1.
	/// </summary>
	private int m_index =  0; 
	/// <summary>
	/// Rows per page; it matches the six Event_/Value_/EventTIme_ rows cached in OnRegister.
	/// </summary>
	private readonly int MAX_EVENT_ON_ONE_PAGE =  6; 
	/// <summary>
	/// This value holds only until OnRegister replaces it with the platform's count.
	/// </summary>
	private int m_eventCount = 200;
	//------------------------------------------------------------------------
	
	~EventCanvasMediator()
	{
		Debug.Log("~EventCanvasMediator");
	}
	
	
	// Disable/remobe when the object get disable or removed.
	private void Listen(bool IsListen)
	{
		// Passing false removes exactly the handlers that true added. Once the view announces
		// ON_DESTROY, OnRemove runs Listen(false), so page clicks stop reaching a destroyed
		// canvas.
		this.view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		this.contextDispatcher.UpdateListener(IsListen,EventsButtonEvent.ButtonEvents.PRE_PAGE,this.onPrePageBtnClick);
		this.contextDispatcher.UpdateListener(IsListen,EventsButtonEvent.ButtonEvents.NEXT_PAGE,this.onNextPageBtnClick);
	}
	public override void OnRemove ()
	{
		Listen(false);
	}

	//------------------------------------------------------------------------
	
	public override void OnRegister ()
	{
		// Subscribing happens before the count is read and the rows are cached.
		Listen(true);
		
		// The count is read only here, so events added later do not change the paging bounds until
		// the mediator registers again.
		this.m_eventCount = platForm.readEventCount();

		// Dictionary.Add throws on a key that is already present, so these lookups run once per
		// registration. A missing child makes FindChild return null, and GetComponent then fails.
		dicViewText.Add("Event_0",this.view.transform.FindChild("Event_0").GetComponent<Text>());
		dicViewText.Add("Event_1",this.view.transform.FindChild("Event_1").GetComponent<Text>());
		dicViewText.Add("Event_2",this.view.transform.FindChild("Event_2").GetComponent<Text>());
		dicViewText.Add("Event_3",this.view.transform.FindChild("Event_3").GetComponent<Text>());
		dicViewText.Add("Event_4",this.view.transform.FindChild("Event_4").GetComponent<Text>());
		dicViewText.Add("Event_5",this.view.transform.FindChild("Event_5").GetComponent<Text>());
		dicViewText.Add("Value_0",this.view.transform.FindChild("Value_0").GetComponent<Text>());
		dicViewText.Add("Value_1",this.view.transform.FindChild("Value_1").GetComponent<Text>());
		dicViewText.Add("Value_2",this.view.transform.FindChild("Value_2").GetComponent<Text>());
		dicViewText.Add("Value_3",this.view.transform.FindChild("Value_3").GetComponent<Text>());
		dicViewText.Add("Value_4",this.view.transform.FindChild("Value_4").GetComponent<Text>());
		dicViewText.Add("Value_5",this.view.transform.FindChild("Value_5").GetComponent<Text>());
		dicViewText.Add("EventTIme_0",this.view.transform.FindChild("EventTIme_0").GetComponent<Text>());
		dicViewText.Add("EventTIme_1",this.view.transform.FindChild("EventTIme_1").GetComponent<Text>());
		dicViewText.Add("EventTIme_2",this.view.transform.FindChild("EventTIme_2").GetComponent<Text>());
		dicViewText.Add("EventTIme_3",this.view.transform.FindChild("EventTIme_3").GetComponent<Text>());
		dicViewText.Add("EventTIme_4",this.view.transform.FindChild("EventTIme_4").GetComponent<Text>());
		dicViewText.Add("EventTIme_5",this.view.transform.FindChild("EventTIme_5").GetComponent<Text>());	
		// refreshBtn uses both buttons, so they must be found before refreshView is called below.
		m_btnPrePage= this.view.transform.FindChild("UIBtn_Prepag").GetComponent<Button>();
		m_btnNextPage= this.view.transform.FindChild("UIBtn_Nextpag").GetComponent<Button>();
		this.refreshView();
	}

	/// <summary>
	/// Returns true when the 1-based event number m_index + index is past the count. With a count
	/// of 8 and m_index 6, index 2 gives 8 &gt; 8, which is false, so the row shows; index 3 gives
	/// 9 &gt; 8, so drawing stops after events 7 and 8.
	/// </summary>
	public bool breakView(int index)
	{
		if(this.m_index + index > m_eventCount)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks the lookup table by the event's source. A source that is neither GAME nor PLAT_FORM
	/// leaves the text empty.
	/// </summary>
	public string getEventCodeString(ITotalEvent data)
	{
		string str = string.Empty;
		if(data.EventForm == (int)SystemEvent.EventForms.GAME)
		{
			str = SystemEvent.GameEventCodesString[data.EventCode];
		}
		else if(data.EventForm == (int)SystemEvent.EventForms.PLAT_FORM)
		{
			str = SystemEvent.PlatEventCodesString[data.EventCode];
		}
		return str;
	}

	/// <summary>
	/// Only CREDIT-type events show a value; every other type leaves the value column blank.
	/// </summary>
	public string getEventValue(ITotalEvent data)
	{
		string str = string.Empty;
		if(data.EventType == (int)SystemEvent.EventTypes.CREDIT)
		{
			str = data.EventValue.ToString();			
		}
		return str;
	}
	public void nullAllView()
	{
		// A missing key throws KeyNotFoundException. The exception is logged, and the rows after
		// the failing one keep their old text.
		try{
		dicViewText["Event_0"].text = string.Empty;	
		dicViewText["Value_0"].text = string.Empty;	
		dicViewText["EventTIme_0"].text = string.Empty;	
		dicViewText["Event_1"].text = string.Empty;	
		dicViewText["Value_1"].text = string.Empty;	
		dicViewText["EventTIme_1"].text = string.Empty;	
		dicViewText["Event_2"].text = string.Empty;	
		dicViewText["Value_2"].text = string.Empty;	
		dicViewText["EventTIme_2"].text = string.Empty;	
		dicViewText["Event_3"].text = string.Empty;	
		dicViewText["Value_3"].text = string.Empty;	
		dicViewText["EventTIme_3"].text = string.Empty;	
		dicViewText["Event_4"].text =string.Empty;	
		dicViewText["Value_4"].text =string.Empty;	
		dicViewText["EventTIme_4"].text =string.Empty;	
		dicViewText["Event_5"].text = string.Empty;	
		dicViewText["Value_5"].text = string.Empty;	
		dicViewText["EventTIme_5"].text = string.Empty;
		}catch(Exception ex){
			Debug.Log(ex.Message);
		}
	}
	public void refreshView()
	{
		// Every row is blanked first, so on a short last page the rows past the final event do not
		// keep text from the previous page.
		this.nullAllView();
		// The buttons are updated before any early return, so they match m_index even when the
		// page is short.
		this.refreshBtn();
		if(breakView(1))
		{
			return;
		}
		// Events are read by 1-based number, so the first row of page 0 reads event 1.
		ITotalEvent data = platForm.readEvent(m_index + 1);
		dicViewText["Event_0"].text = this.getEventCodeString(data);	
		dicViewText["Value_0"].text = this.getEventValue(data);	
		dicViewText["EventTIme_0"].text = data.EventTime.ToString();	

		if(breakView(2))
		{
			return;
		}
		data = platForm.readEvent(m_index + 2);
		dicViewText["Event_1"].text = this.getEventCodeString(data);	
		dicViewText["Value_1"].text = this.getEventValue(data);	
		dicViewText["EventTIme_1"].text = data.EventTime.ToString();	
		
		if(breakView(3))
		{
			return;
		}
		data = platForm.readEvent(m_index + 3);
		dicViewText["Event_2"].text = this.getEventCodeString(data);	
		dicViewText["Value_2"].text = this.getEventValue(data);	
		dicViewText["EventTIme_2"].text = data.EventTime.ToString();	
		
		if(breakView(4))
		{
			return;
		}
		data = platForm.readEvent(m_index + 4);
		dicViewText["Event_3"].text = this.getEventCodeString(data);	
		dicViewText["Value_3"].text = this.getEventValue(data);	
		dicViewText["EventTIme_3"].text = data.EventTime.ToString();
		
		if(breakView(5))
		{
			return;
		}
		data = platForm.readEvent(m_index + 5);		
		dicViewText["Event_4"].text = this.getEventCodeString(data);	
		dicViewText["Value_4"].text = this.getEventValue(data);	
		dicViewText["EventTIme_4"].text = data.EventTime.ToString();
		
		if(breakView(6))
		{
			return;
		}
		data = platForm.readEvent(m_index + 6);	
		dicViewText["Event_5"].text = this.getEventCodeString(data);	
		dicViewText["Value_5"].text = this.getEventValue(data);	
		dicViewText["EventTIme_5"].text = data.EventTime.ToString();
	}

	private Button m_btnPrePage;
	private Button m_btnNextPage;
	public void refreshBtn()
	{
		if(this.m_index - MAX_EVENT_ON_ONE_PAGE < 0)
		{
			//prepag
			m_btnPrePage.enabled = false;
			// Turning off both the Button component and its image removes both the click handling
			// and the graphic.
			m_btnPrePage.image.enabled= false;
		}else
		{
			m_btnPrePage.enabled = true;
			m_btnPrePage.image.enabled= true;
		}
		
		// Next is hidden once a further step of six would reach or pass the event count.
		if(this.m_index + MAX_EVENT_ON_ONE_PAGE >= m_eventCount)
		{
			//Next
			m_btnNextPage.enabled = false;
			// With a count of 12 and m_index 6, 6 + 6 >= 12 hides Next. With a count of 13, Next
			// stays visible, and the next step to m_index 12 shows only event 13.
			m_btnNextPage.image.enabled= false;
		}else
		{
			m_btnNextPage.enabled = true;
			m_btnNextPage.image.enabled= true;
		}
		
		// With exactly six events the single page has no next page.
		if(m_eventCount - MAX_EVENT_ON_ONE_PAGE  == 0)
		{
			m_btnNextPage.enabled = false;
			m_btnNextPage.image.enabled= false;
		}
	}
	
	public void onPrePageBtnClick()
	{
		// This uses the same bound as refreshBtn, so a PRE_PAGE event raised on the first page
		// leaves m_index at 0 and skips the redraw.
		if(this.m_index - MAX_EVENT_ON_ONE_PAGE < 0)
		{
		}else{
		this.m_index -=	MAX_EVENT_ON_ONE_PAGE;
		refreshView();
		}
	}
	
	public void onNextPageBtnClick()
	{
		// This uses the same bound as refreshBtn. m_index only grows while m_index + 6 is below
		// the count, so a page never starts past the last event.
		if(this.m_index + MAX_EVENT_ON_ONE_PAGE >= m_eventCount)
		{			
		}else{
		this.m_index +=	MAX_EVENT_ON_ONE_PAGE;
		refreshView();
		}
	}
	//------------------------------------------------------------------------
}
