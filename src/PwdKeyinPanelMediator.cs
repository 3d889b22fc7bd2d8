/*
 * Drives a password keypad panel. Digits arrive from four reel-stop inputs or from on-screen
 * function buttons and are shown as asterisks. The fifth stop or Enter checks or saves the entry.
 * The shared password-setting state picks the mode. Origin modes compare the entry with the stored
 * array and set a login flag. Change modes take the entry twice and save it through the platform
 * service only if both entries match. A checked or saved entry shows a success, error or again
 * image for three seconds, while the keypad is hidden and exit requests are dropped. A confirm in
 * the None state only logs and clears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PwdKeyinPanelMediator : EventMediator
{
    /// <summary>
    /// Carries the GameBootstrap component on which ConfirmPWD starts the result-image coroutines.
    /// </summary>
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher contextDispatcher { get; set; }

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }


    [Inject]
    public PwdKeyinPanelView view { get; set; }

    [Inject]
    public IPlatFormService platform { get; set; }

    /// <summary>
    /// Shared with other menu objects. currentState picks what a confirm does, and the login flags
    /// gate the change modes and the admin-only menu items. The stored password arrays are read and
    /// overwritten here.
    /// </summary>
    [Inject]
    public IMenuPasswordSettingState state { get; set; }

    #region Private variable
    /// <summary>
    /// Used only for its enabled flag and its placeholder. The masked entry is written to the
    /// placeholder text, not to the field's own text.
    /// </summary>
    private InputField input;
    private Text inputText;
    private Image imgPWDPanel;
    private Image ImgPWDSuccess;
    private Image ImgPWDError;
    private Image ImgPWDAgain;

    /// <summary>
    /// A seven-digit entry fits the eight-character buffers that ConfirmPWD builds, leaving at
    /// least one trailing NUL.
    /// </summary>
    private const int MAX_INPUT_COUNT = 7;

    private int count = 0;
    /// <summary>
    /// The real digits typed. inputText only holds one asterisk per digit.
    /// </summary>
    private string inputPWD = string.Empty;
    /// <summary>
    /// The first entry of a change, kept between the two entries so the second can be compared with
    /// it. While it is empty, the next confirm is taken as a first entry.
    /// </summary>
    private string firstValue = string.Empty;
    /// <summary>
    /// True while delayMathod shows a result image. ClearAndExitbtn does nothing meanwhile.
    /// </summary>
    private bool wait4ShowOutMessage = false;
    private Text HitPoint;

    #endregion

    /// <summary>
    /// Listeners are hooked first. The lookups below expect an InputField beneath the view and
    /// children named ImgPWDSuccess, ImgPWDError, ImgPWDAgain and HitPoint.
    /// </summary>
    public override void OnRegister()
    {
        // Add GUI ButtonEvent
        Listen(true);
        input = view.GetComponentInChildren<InputField>();

        input.placeholder.material = Resources.Load<Material>("Material/game_menu_text");
        Text textcomponent = input.transform.FindChild("Text").GetComponent<Text>();
        textcomponent.material = Resources.Load<Material>("Material/game_menu_text");


        // The placeholder Text becomes the masked display. It starts empty, so no hint shows until
        // digits arrive.
        inputText = input.placeholder.GetComponent<Text>();
        inputText.fontSize = 22;
        inputText.material = Resources.Load<Material>("Material/game_menu_text");
        inputText.text = string.Empty;
        inputText.color = new Color(255, 255, 255, 255);
        // The panel's background image is switched together with the input field to show or hide
        // the keypad.
        imgPWDPanel = view.GetComponent<Image>();

        ImgPWDSuccess = view.transform.FindChild("ImgPWDSuccess").GetComponent<Image>();
        ImgPWDError = view.transform.FindChild("ImgPWDError").GetComponent<Image>();
        ImgPWDAgain = view.transform.FindChild("ImgPWDAgain").GetComponent<Image>();
        HitPoint = view.transform.FindChild("HitPoint").GetComponent<Text>();

    }

    public override void OnRemove(){
        Listen(false);
    }

    #region Event Listen
    /// <summary>
    /// Three dispatchers are used: this mediator's own for the mode buttons and function keys, the
    /// context one for the physical buttons, and the view's for its destroy notice. Passing false
    /// removes the same pairs, so both calls must list identical listeners.
    /// </summary>
    void Listen(bool IsListen){
        dispatcher.UpdateListener(IsListen, PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_ADMIN_ORG_KEYIN, OnShow);
        dispatcher.UpdateListener(IsListen, PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_ADMIN_CHANGE_KEYIN, OnShow);
        dispatcher.UpdateListener(IsListen, PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_USER_ORG_KEYIN, OnShow);
        dispatcher.UpdateListener(IsListen, PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON_USER_CHANGE_KEYIN, OnShow);
        dispatcher.UpdateListener(IsListen, PasswordSettingButtonEvent.FunButtonEvents.CLICK_FUNCTION_BUTTON, OnFunClick);
       
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFirstReel, stop1);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopSecondReel, stop2);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopThirdReel, stop3);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFourthReel, stop4);
        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.StopFifthReel, stop5);

        contextDispatcher.UpdateListener(IsListen, IOButtonEvent.InputButtonEvents.Spin, spin);
        // The view raises ON_DESTROY from its OnDestroy, which unhooks everything added here.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }
    #endregion

    #region GUI ButtonEvent
    /// <summary>
    /// Shows the keypad with the prompt for the current mode. Admin change needs the admin flag,
    /// and user change accepts either flag. Otherwise the state drops to None, so SetPWD ignores
    /// digits and a confirm starts no result image. delayMathod also calls this after the first
    /// entry of a change to bring the input back.
    /// </summary>
    public void OnShow()
    {
        switch (state.currentState)
        {
            case MenuPasswordSettingState.PasswordSettingState.PwdAdminOriginKeyin:
                HitPoint.text = "輸入管理者密碼";
                input.enabled = imgPWDPanel.enabled = true;
                break;
            case MenuPasswordSettingState.PasswordSettingState.PwdAdminChangeKeyin:
                if (state.isAdminSuccessLogin)
                {
                    HitPoint.text = "輸入新的管理者密碼";
                    input.enabled = imgPWDPanel.enabled = true;
                }
                else
                {
                    state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
                }
                break;
            case MenuPasswordSettingState.PasswordSettingState.PwdUserOriginKeyin:
                HitPoint.text = "輸入使用者密碼";
                input.enabled = imgPWDPanel.enabled = true;
                break;
            case MenuPasswordSettingState.PasswordSettingState.PwdUserChangeKeyin:
                if (state.isAdminSuccessLogin || state.isUserSuccessLogin)
                {
                    HitPoint.text = "輸入新的使用者密碼";
                    input.enabled = imgPWDPanel.enabled = true;
                }
                else
                {
                    state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
                }
                break;
        }
    }

    public void Disable()
    {
        if (firstValue == inputText.text.ToString())
        {
        }

        firstValue = inputText.text.ToString();
        input.enabled = imgPWDPanel.enabled = false;
    }
    #endregion

    #region PWD Setting method
    /// <summary>
    /// Appends one digit while a mode is active. For example, with three digits typed, count goes
    /// from 3 to 4, inputPWD gains the digit and a fourth asterisk appears.
    /// </summary>
    public void SetPWD(string value)
    {
        if (state.currentState != MenuPasswordSettingState.PasswordSettingState.None)
        {
            // The post-increment tests the old count, so values 0 to 6 pass and at most seven
            // digits are kept.
            if (count++ <= MAX_INPUT_COUNT - 1)
            {
                inputPWD += value;
                inputText.text += "*";
            }
        }

    }

    /// <summary>
    /// Used between the two entries of a change: clears the digits and the prompt but keeps
    /// firstValue for the comparison.
    /// </summary>
    public void ClearPWDWithoutFirstValue()
    {
        inputText.text = string.Empty;
        inputPWD = string.Empty;
        count = 0;
        HitPoint.text = string.Empty;
    }

    /// <summary>
    /// Also drops firstValue, so the next change starts again from its first entry.
    /// </summary>
    public void ClearPWDAll()
    {
        inputText.text = string.Empty;
        inputPWD = string.Empty;
        count = 0;
        firstValue = string.Empty;
        HitPoint.text = string.Empty;
    }

    /// <summary>
    /// Debug logging where secret values appear only as asterisks of the same length.
    /// </summary>
    public void ShowData()
    {
        Debug.Log("input.text=" + inputText.text);
        Debug.Log("inputPWD=" + new string('*', inputPWD.Length));
        Debug.Log("count=" + count);
        Debug.Log("firstValue=" + new string('*', firstValue.Length));
        Debug.Log("State=" + state.currentState.ToString());
    }

    /// <summary>
    /// Every branch that ends a mode logs the entry, sets the state to None and then clears
    /// everything, in that order, so the log shows the values before clearing.
    /// </summary>
    public void ConfirmPWD()
    {
        MonoBehaviour mono = contextView.GetComponent<GameBootstrap>();
        if (state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdAdminChangeKeyin
            ||
            state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdUserChangeKeyin
            )
        {
            // First entry of a change: remember it, show the again image and clear only the
            // digits. If no digits were typed, firstValue stays empty and the next confirm counts
            // as a first entry again.
            if (firstValue.Equals(string.Empty))
            {
                firstValue = inputPWD;
                mono.StartCoroutine(delayMathod("Again"));
                ShowData();
                ClearPWDWithoutFirstValue();
            }
            else if (!firstValue.Equals(inputPWD))
            {
                // A mismatch abandons the change and leaves the stored password untouched.
                mono.StartCoroutine(delayMathod("Error"));
                ShowData();
                state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
                ClearPWDAll();
            }
            else if (firstValue.Equals(inputPWD))
            {

                if (state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdAdminChangeKeyin)
                {
                    // Zeroing first stops characters of a longer old password from surviving. For
                    // example, old 1234567 replaced by 12 becomes 12 followed by NULs.
                    System.Array.Clear(state.PwdAdmin, 0, state.PwdAdmin.Length);
                    inputPWD.CopyTo(0, state.PwdAdmin, 0, inputPWD.Length);
                    // The second argument names which password the platform stores.
                    platform.saveMenuPwd(state.PwdAdmin, "PwdAdmin");
                }
                else if (state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdUserChangeKeyin)
                {
                    System.Array.Clear(state.PwdUser, 0, state.PwdUser.Length);
                    inputPWD.CopyTo(0, state.PwdUser, 0, inputPWD.Length);
                    platform.saveMenuPwd(state.PwdUser, "PwdUser");
                }
                mono.StartCoroutine(delayMathod("Success"));
                ShowData();
                state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
                ClearPWDAll();
            }
        }
        else
        {
            if (state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdAdminOriginKeyin)
            {
                // The entry is copied into eight NUL-filled chars, so 1234 becomes 1234 plus four
                // NULs. It matches only if the stored array has the same length and the same NUL
                // padding, which is how the change branch writes it.
                string CheckPWDNew = new string(state.PwdAdmin);
                char[] dstOutput = new char[8];
                inputPWD.CopyTo(0, dstOutput, 0, inputPWD.Length);
                string inputPWDToString = new string(dstOutput);
                if (CheckPWDNew == inputPWDToString)
                {
                    mono.StartCoroutine(delayMathod("Success"));
                    state.isAdminSuccessLogin = true;
                }
                else
                {
                    mono.StartCoroutine(delayMathod("Error"));
                    // A failed login also clears any earlier success.
                    state.isAdminSuccessLogin = false;
                }
            }

            else if (state.currentState == MenuPasswordSettingState.PasswordSettingState.PwdUserOriginKeyin)
            {
                string CheckPWDNew = new string(state.PwdUser);
                char[] dstOutput = new char[8];
                inputPWD.CopyTo(0, dstOutput, 0, inputPWD.Length);
                string inputPWDToString = new string(dstOutput);
                if (CheckPWDNew == inputPWDToString)
                {
                    mono.StartCoroutine(delayMathod("Success"));
                    state.isUserSuccessLogin = true;
                }
                else
                {
                    mono.StartCoroutine(delayMathod("Error"));
                    state.isUserSuccessLogin = false;
                }
            }
            // Any origin check ends the mode, so later digits are ignored until a mode button is
            // pressed again.
            state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
            ShowData();
            ClearPWDAll();
        }

    }
    #endregion

    #region IO buttonEvent
    /// <summary>
    /// Only the release counts, so one press and release gives one digit. Stops one to four give
    /// digits 1 to 4, stop five confirms and spin clears or exits.
    /// </summary>
    void stop1(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        SetPWD("1");
    }
    void stop2(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        SetPWD("2");
    }
    void stop3(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        SetPWD("3");
    }
    void stop4(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        SetPWD("4");
    }
    void stop5(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        ConfirmPWD();
    }
    void spin(IEvent evt)
    {
        if ((IOButtonEvent.ButtonStatus)evt.data != IOButtonEvent.ButtonStatus.RELEASED) return;
        ClearAndExitbtn();
    }
    #endregion

    #region 清空所設定的PWD與開關輸入回主menu
    /// <summary>
    ///  State1進入遊戲內設定主Menu BR_ReturnToMainScene正常直接回該主menu
    ///  State2 按下BR_ReturnToMainScene時如果目前InputField沒有任何資訊將Disable並回到主Menu
    /// </summary>
    void ClearAndExitbtn()
    {
        // In None, this leaves for the main menu unless a result image is showing. Inside a mode,
        // it clears the typed digits, or closes the keypad if none are typed. For example, with 12
        // typed, three presses clear the digits, close the keypad, then load the main menu.
        if (state.currentState == MenuPasswordSettingState.PasswordSettingState.None)
        {
            if (wait4ShowOutMessage == false)
            {
                dispatcher.Dispatch(GameMenuEvent.GameMenuEvents.LOAD_MAIN_MENU_SCENE, this.name);
            }
            return;
        }
        if (wait4ShowOutMessage == false)
        {
            if (inputText.text.Equals(string.Empty))
            {
                input.enabled = imgPWDPanel.enabled = false;
                ShowData();
                ClearPWDAll();
                state.currentState = MenuPasswordSettingState.PasswordSettingState.None;
            }
            else
            {
                ShowData();
                // firstValue and the prompt are kept, so during a change the current entry can be
                // retyped without losing the first one.
                inputText.text = string.Empty;
                count = 0;
                inputPWD = string.Empty;
            }
        }
    }
    #endregion

    #region Foot Function BtuuonClick
    /// <summary>
    /// Gives the on-screen function buttons the same actions as the physical inputs. Any other
    /// string does nothing.
    /// </summary>
    public void OnFunClick(IEvent evt)
    {
        switch ((string)evt.data)
        {
            case "UP":
                SetPWD("1");
                break;
            case "Down":
                SetPWD("2");
                break;
            case "ON":
                SetPWD("3");
                break;
            case "OFF":
                SetPWD("4");
                break;
            case "Enter":
                ConfirmPWD();
                break;
            case "ReturnToMainScene":
                ClearAndExitbtn();
                break;
        }

    }
    #endregion

    #region CO-Method

    /// <summary>
    /// 用協同方法將 顯示密碼輸入正確或錯誤，並且提供極短時間 等待HitPoint顯示在輸入盒前
    /// 使用enabled 開關來控制 ImgPWDError與ImgPWDSuccess Component 讓他可以顯示來達到密碼輸入錯誤與密碼成功後給玩家看到的提示文，並且回恢到當初狀態
    /// <param name="type">String Error表示密碼輸入錯誤</param>
    /// Sucess 表示輸入OK
    /// <returns></returns>
    IEnumerator delayMathod(string type)
    {
        // The local flag blocks ClearAndExitbtn, and the shared flag makes the wait visible
        // through the state object.
        wait4ShowOutMessage = true;
        state.waitThreadOutState = true;
        // Hiding the keypad here is why an again result calls OnShow afterwards.
        input.enabled = imgPWDPanel.enabled = false;
        Image temp = null;
        switch (type)
        {
            case "Error":
                temp = ImgPWDError;
                break;
            case "Success":
                temp = ImgPWDSuccess;
                break;
            case "Again":
                temp = ImgPWDAgain;
                break;
            // Any unknown type shows the success image.
            default:
                temp = ImgPWDSuccess;
                break;
        }
        temp.enabled = true;
        // Waits three seconds of scaled game time.
        yield return new WaitForSeconds(3);
        temp.enabled = false;
        // Only the again case brings the keypad back. For error and success it stays hidden, with
        // the state already at None.
        if (type.Equals("Again"))
        {
            OnShow();
        }
        wait4ShowOutMessage = false;
        state.waitThreadOutState = false;
    }
    #endregion
}
