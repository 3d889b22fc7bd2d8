/*
 * Builds the denomination picker. It loads a button prefab and the title texture, then creates one
 * button per denomination enabled in functionSet.DenomSelection, laid out four to a row under the
 * view. Each button's DenomSelectButtonView receives its denomination index. When the view is
 * destroyed, OnRemove drops the cached references and unsubscribes.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;

public class DenomMediator : CommonMediator
{
    [Inject]
    public DenomView view
    {
        get; set;
    }
    [Inject]
    public IEventDispatcher dispatcher
    {
        get; set;
    }
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher
    {
        get; set;
    }

    [Inject]
    public IFunctionSetting functionSet
    {
        get; set;
    }

    private GameObject[] btns;
    private UnityEngine.SpriteRenderer titleSr;
    private UnityEngine.Object prefab;

    public override void OnRegister()
    {
        prefab = Resources.Load<GameObject>("Prefabs/SlotGame/DenomButton");
        titleSr = view.transform.FindChild("denom_title").GetComponent<SpriteRenderer>();
        initBtns();
        Listen(true);
    }

    public override void OnRemove()
    {

        for (byte i = 0; i < btns.Length; i++)
        {
            btns[i] = null;
        }
        btns = null;
        titleSr = null;
        prefab = null;
        Listen(false);
    }

    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }

    private void initBtns()
    {
        Texture2D tex2d = objs.baseGameBundle.LoadAsset<Texture2D>("denom_title");
        // The sprite covers the whole texture, with its pivot at the centre.
        titleSr.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
        tex2d = null;
        GameObject btn;
        // Slots follow denomination indices, so disabled denominations leave null entries.
        btns = new GameObject[functionSet.Denom.Length];
        int firstRowIndex = 0;
        int secRowIndex = 0;
        for (int i = 0; i < functionSet.Denom.Length; i++)
        {
            if (functionSet.DenomSelection[i] == true)
            {
                btn = GameObject.Instantiate(prefab) as GameObject;
                btn.transform.parent = view.transform;
                btn.name = this.name + "_" + i;
                // The post-increment places the button in the current column before advancing,
                // giving four buttons per row. For example, the fifth enabled denomination lands
                // at x = -3.585, y = -0.7.
                btn.transform.localPosition = new Vector3(-3.585f + (firstRowIndex++) * 1.8f, 0.1f - (0.8f * secRowIndex), -1);
                if (firstRowIndex != 0 && firstRowIndex % 4 == 0)
                {
                    firstRowIndex = 0;
                    secRowIndex++;
                }
                btn.GetComponent<DenomSelectButtonView>().index = (byte)i;
                btns[i] = btn;
            }
        }
    }
}
