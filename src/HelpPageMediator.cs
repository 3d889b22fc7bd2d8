/*
 * Shows the help pages as sprites and steps through them in a loop as HELP_NEXT and HELP_PREVIOUS
 * arrive from the help buttons, going back to the first page on CHANGE_TO_HELP. On each page
 * change, otherShows tells the pay table and gamble limit panels whether to show. Textures are
 * loaded once in OnRegister, so the number of pages is fixed at game.helpPageCount until the view
 * is destroyed.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class HelpPageMediator : CommonMediator 
{
	[Inject]
	public HelpPageView view { get; set;}
	
	private Sprite[] pages;
	private SpriteRenderer sp;
	/// <summary>
	/// Index of the page being shown; onNext and onPrevious keep it between 0 and helpPageCount
	/// minus one.
	/// </summary>
	private int nowIndex;
	
	public HelpPageMediator()
	{
	}
	
	public override void OnRegister()
	{
        nowIndex = 0;
        
		pages = new Sprite[game.helpPageCount];
		
		for(byte i = 0;i<pages.Length;i++)
		{
			// Pages are loaded from assets named help_page_ plus the index, so a count of 3 loads
			// help_page_0 to help_page_2.
			Texture2D t = objs.baseGameBundle.LoadAsset<Texture2D>("help_page_"+i);
			pages[i] = Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(0.5f,0.5f));
		}
		
		sp = view.GetComponent<SpriteRenderer>();
		
		sp.sprite = pages[nowIndex];
		
		Listen(true);
	}
	
	public override void OnRemove()
	{
        for (byte i = 0; i < pages.Length; i++)
        {
            pages[i] = null;
        }
        
        pages = null;
        sp = null;

		Listen(false);
	}
	
	private void onFirstIn()
	{
        nowIndex = 0;
		sp.sprite = pages[nowIndex];
		otherShows();
	}
	
	private void onNext()
	{
		nowIndex ++;
		
		// With 5 pages, a next press on index 4 gives 5, which wraps to 0.
		if(nowIndex >= game.helpPageCount)
		{
			nowIndex = 0;//循环播放
		}
		
		sp.sprite = pages[nowIndex];
		
		otherShows();
	}
	
	private void onPrevious()
	{
		nowIndex --;
		
		// With 5 pages, a previous press on index 0 gives -1, which wraps to 4.
		if(nowIndex < 0)
		{
			nowIndex = (byte)(game.helpPageCount - 1);//循环播放
		}
		
		sp.sprite = pages[nowIndex];
		
		otherShows();
	}
	
	private void otherShows() 
	{
        // Indexes past 4 match no case, so both panels keep whatever state the last matching page
        // gave them.
        switch (nowIndex)
        {
            case 0:
                dispatcher.Dispatch(GamesEvent.HelpEvents.HIDE_BASE_PAY_TABLE);
                dispatcher.Dispatch(GamesEvent.HelpEvents.HIDE_GAMBLE_LIMIT);
                break;
            case 1:
                dispatcher.Dispatch(GamesEvent.HelpEvents.SHOW_BASE_PAY_TABLE);
                break;
            case 2:
                dispatcher.Dispatch(GamesEvent.HelpEvents.SHOW_BASE_PAY_TABLE);
                break;
            case 3:
                dispatcher.Dispatch(GamesEvent.HelpEvents.HIDE_BASE_PAY_TABLE);
                dispatcher.Dispatch(GamesEvent.HelpEvents.HIDE_GAMBLE_LIMIT);
                break;
            case 4:
                dispatcher.Dispatch(GamesEvent.HelpEvents.SHOW_GAMBLE_LIMIT);
                break;
        }        
	}
	
	private void Listen(bool IsListen)
	{
        // Destruction arrives on the view's dispatcher, while page navigation arrives on the
        // mediator's dispatcher, where the help buttons send it.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.HELP_NEXT, onNext);
		dispatcher.UpdateListener(IsListen,ButtonEvent.ButtonEvents.HELP_PREVIOUS,onPrevious);
		dispatcher.UpdateListener(IsListen,GamesEvent.GameEvents.CHANGE_TO_HELP,onFirstIn);
	}
}
