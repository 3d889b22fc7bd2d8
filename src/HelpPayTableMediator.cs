/*
 * For each symbol except the first, collects the text and renderer of that symbol's three pay
 * amount children, and sets the shared objs.payTable flag while the table is registered. It
 * listens for the show and hide pay table events that HelpPageMediator sends for each page.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

public class HelpPayTableMediator : CommonMediator
{	
	[Inject]
	public HelpPayTableView view { get; set;}
	
	[Inject]
	public IMathStrips strips { get; set; }
	
	[Inject]
	public IGameData game { get; set; }
	
	TextMesh[][] amountsText;
	MeshRenderer[][] amountsMesh;
	Material normalFont;
	
	private void Listen(bool IsListen)
	{
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
		dispatcher.UpdateListener(IsListen,GamesEvent.HelpEvents.SHOW_BASE_PAY_TABLE,onShow);
		dispatcher.UpdateListener(IsListen,GamesEvent.HelpEvents.HIDE_BASE_PAY_TABLE,onHide);
	}

	public override void OnRegister()
	{
		// Both arrays are sized to the full symbol list so a symbol's index can be used directly;
		// slot 0 is never filled.
		amountsText = new TextMesh[strips.strSymbolID.Length][];
		amountsMesh = new MeshRenderer[strips.strSymbolID.Length][];
		Transform symbol;
		for(byte i = 1;i<strips.strSymbolID.Length;i++)//去掉BLANK
		{
			amountsText[i] = new TextMesh[3];
			amountsMesh[i] = new MeshRenderer[3];
			symbol = view.transform.FindChild(strips.strSymbolID[i]);
			for(byte j = 0;j<3;j++)
			{
				// Children are named from j+3, so each symbol looks up 3Symbol, 4Symbol and
				// 5Symbol in turn.
				amountsText[i][j] = symbol.FindChild((j+3)+"Symbol").GetComponent<TextMesh>();
				amountsMesh[i][j] = symbol.FindChild((j+3)+"Symbol").GetComponent<MeshRenderer>();
			}
		}
		
		normalFont = Resources.Load<Material>("Material/font_top");

		Listen(true);
		
		objs.payTable = true;
		
		onHide();
	}
	
	public override void OnRemove()
	{
		// Starts at 1 to match the slots that OnRegister filled.
		for (byte k = 1; k < strips.strSymbolID.Length; k++)
        {
            for (byte l = 0; l < 3; l++)
            {
                if (amountsText[k][l] != null)
                {
                    amountsText[k][l] = null;
                }

                if (amountsMesh[k][l] != null)
                {
                    amountsMesh[k][l] = null;
                }
            }
            
            amountsText[k] = null;
            amountsMesh[k] = null;
        }
        
        amountsText = null;
        amountsMesh = null;
        normalFont = null;
        
		Listen(false);
		
		// Cleared here so the shared flag tracks whether this table is still registered.
		objs.payTable = false;
	}
	
	private void onHide()
	{
	}
	
	private void onShow()
	{
	}
	
	private void initObjData()
	{
	}

}
