/*
 * Wires the slot game and its operator menu together on top of StrangeIoC's MVCSContext.
 * mapBindings fills three binders: commandBinder maps each event key to the command classes
 * started when that event is dispatched, mediationBinder attaches a mediator type to each view
 * type, and injectionBinder maps interfaces to the concrete models and services that commands and
 * mediators receive. Most injected types are singletons, so game data, state, recovery, history
 * and meters are shared by every command and mediator in this context. The start-up commands are
 * bound with Once, so they run on the first ContextEvent.START only, and every binding must be
 * registered before the context launches and dispatches that event.
 */
using UnityEngine;
using static ButtonEvent;
using static GamesEvent;
using static ReelEvent;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using static SystemEvent;
using static IOButtonEvent;
using static GameMenuEvent;
using static PasswordSettingButtonEvent;
using static AccountingSystemEvent;
using static newFunctionSettingEvent;
using static PaltformEvent;

/// <summary>
/// Context root for the game scene; its work is done entirely through the binder calls in
/// mapBindings, and it holds no fields of its own.
/// </summary>
public class SlotBaseGameContext : MVCSContext
{
	/// <summary>
	/// Hands the root view to the base context, which uses its default startup flags and therefore
	/// maps bindings and launches as part of construction.
	/// </summary>
	public SlotBaseGameContext (MonoBehaviour view) : base(view)
	{
	}
		
	/// <summary>
	/// Same as the single-argument form but lets the caller pick ContextStartupFlags, for example
	/// to defer mapping or launch and trigger them later by hand.
	/// </summary>
	public SlotBaseGameContext (MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
	{
	}

	// 綁定
	protected override void mapBindings ()
	{
		// Called by the base context during startup; the game half is registered before the menu
		// half, and both must finish before launch so START reaches its bound commands.
		gameMapBindings ();
		// Menu bindings cover the operator screens (settings, meters, passwords, accounting), kept
		// apart from gameplay wiring.
		menuMapBindings ();
	}
	// 遊戲MapBindings
	private void gameMapBindings ()
	{
		// World.Signal.Context.Start
		commandBinder.Bind (ContextEvent.START).To<GemStartCommand>().To<GameMenuStartCommand>().Once();

		// World.Subscibe.Signal.LoadBundle
		commandBinder.Bind(GameEvents.GET_BUNDLE).To<SambaOnlineLoadBundleCommand>()
		.To<CheckSceneObjInit>();
		// World.SubScribe.Signal.MainCameraInit
		commandBinder.Bind(CemaeraEvents.MAIN_CEMARA_INIT_DONE).To<CheckSceneObjInit>()
		.To<CheckRecoveryObjInit>();
		// Bound to the same pair of checks as the main camera event, so either camera finishing
		// its init triggers the scene and recovery readiness checks.
		commandBinder.Bind(CemaeraEvents.FREE_MAIN_CEMARA_INIT_DONE).To<CheckSceneObjInit>()
		.To<CheckRecoveryObjInit>();
		// Gamble background init feeds only the recovery readiness check, not the scene-object
		// check that the camera events run first.
		commandBinder.Bind(GameEvents.GAMBLE_BACKGROUND_INIT_DONE).To<CheckRecoveryObjInit>();

		// World.SubScribe.Signal.GameButtonClick
		commandBinder.Bind(ButtonEvent.ButtonEvents.CHANG_BET).To<ChangeBetCommand>();
		// Both bet-change keys start the same command class, so any difference between raising and
		// cutting the bet has to come from the event data ChangeBetCommand receives.
		commandBinder.Bind(ButtonEvent.ButtonEvents.CHANG_BET_CUT).To<ChangeBetCommand>();
		// Max bet arrives as a game event, not a button event, so it can be dispatched from code
		// paths other than the on-screen key.
		commandBinder.Bind(GameEvents.MAX_BET).To<MaxBetCommand>();
		// Denomination choice from the selector buttons, separate from CHANGE_DENOM further down,
		// which only updates state and button lights.
		commandBinder.Bind(ButtonEvent.ButtonEvents.DENOM_BUTTON_ON_SELECT).To<ChangeDenomCommand>();
		// The language key reloads the base-game bundle under the new language before the logo reads it.
		commandBinder.Bind(ButtonEvent.ButtonEvents.CHANG_LANGUAGE).To<ChangeTypeJSceneCommand>();
		// Spin requests pass through this check first; the game spin chain is bound to
		// GameEvents.SPIN, not to this key.
		commandBinder.Bind(GameEvents.CHECK_SPIN).To<CheckCanSpinCommand>();
		// Machine lock requests are vetted by a command rather than bound straight to a state
		// change.
		commandBinder.Bind(SystemEvents.LOCK_MACHINE).To<CheckCanMachineLockCommand>();
		// Refused spins and credit increases are paired: the first unselects the reels, the second
		// reselects them once credit is added.
		commandBinder.Bind(GameEvents.CAN_NOT_SPIN).To<UnSelectReelCommand>();
		commandBinder.Bind(GameEvents.CREDIT_ON_PLUS).To<ReSelectReelCommand>();
		// Take-win is checked here; the TAKE_WIN event further down only updates state and button
		// lights.
		commandBinder.Bind(GameEvents.CHECK_TAKE_WIN).To<TakeWinAmountCommand>();

		// World.SubScribe.Signal.JPOverCommand
		commandBinder.Bind(GameEvents.SHOW_HIT_JP_DONE).To<JPAddToCreditCommand>();

		// World.Subscribe.Signal.SpinButtonCommand
		commandBinder.Bind(GameEvents.SPIN).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().To<GetReelRNGCommand>();
		// World.Subscribe.Signal.Recovery
		commandBinder.Bind(GameEvents.RECOVERY_TAKE_RNG).To<GetReelRNGCommand>();

		// 拿2個select的rng並判斷是否一樣
		commandBinder.Bind(GamesEvent.DrawEvents.ON_INGOT_SELECTED).To<GetSelectRNGCommand>();
		// Ingot and coin picks share one command, so the two draw choices are processed by the
		// same RNG-fetch logic.
		commandBinder.Bind(GamesEvent.DrawEvents.ON_COIN_SELECTED).To<GetSelectRNGCommand>();

		// World.SubScribe.Signal.GetReelRNGCommand
		commandBinder.Bind(ReelEvents.GET_REEL_RNG).To<GemStopReelCommand>();
		// Per-reel stop notifications; GemReelStopedCommand runs once for each ON_REEL_IS_STOPED
		// dispatch, while ON_ALL_REEL_IS_STOPED below drives the state change.
		commandBinder.Bind(ReelEvents.ON_REEL_IS_STOPED).To<GemReelStopedCommand>();

		// Hook that runs before any win presentation starts, ahead of the all-lines and
		// single-line win displays bound next.
		commandBinder.Bind(ReelEvents.BEFORE_SHOW_WIN).To<GemBeforeShowWinCommand>();

		//  World.SubScribe.Signal.BeforeRevealWinAmount.Online
		commandBinder.Bind(GameEvents.SHOW_ALL_WIN_LINES).To<ChangeStateCommand>().To<ShowAllLinesCommand>();
		// The end of the all-lines display only advances state, unlike the start event, which also
		// runs ShowAllLinesCommand after the state change.
		commandBinder.Bind(GameEvents.SHOW_ALL_WIN_LINES_OVER).To<ChangeStateCommand>();


		//  World.SubScribe.Signal.OnRevealWinAmount.Online
		commandBinder.Bind(ReelEvents.START_SHOW_WIN_LINE).To<GemShowWebWinLineCommand>();

		// World.SubScribe.Signal.TypeGame.Online
		commandBinder.Bind(GameEvents.ON_BASE_GAME).To<CheckReturnBaseRecoveryCommand>()
		.To<CheckReturnBaseShowWinCommand>();
		// Entering free game runs one recovery check, while entering base game runs a recovery
		// check followed by a show-win check.
		commandBinder.Bind(GameEvents.ON_FREE_GAME).To<CheckReturnFreeRecoveryCommand>();
		//  World.SubScribe.Signal.ShowWinOverCommandOnline
		commandBinder.Bind(GameEvents.START_LISTENER_SHOW_WIN_DONE).To<ChangeStateCommand>()
		.To<ChangeButtonLightCommand>().To<SambaShowWinOverCommand>();

		// World.SubScribe.Signal.CameraChangeTypeCommand.Online
		commandBinder.Bind(GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE).To<FirstIntoGameMenuCommand>();
		// Going to the menu runs BeforeGameMenuCommand before the state change and scene switch,
		// so anything it saves is taken from the game scene still on screen.
		commandBinder.Bind(GameEvents.TO_GAME_MENU_SCENE).To<BeforeGameMenuCommand>()
		.To<ChangeStateCommand>().To<ChangeTypeJSceneCommand>();
		// Coming back from the menu switches the scene first and then applies menu settings with
		// the same command bound to SystemEvents.CHANGE_GAME_MENU_SET.
		commandBinder.Bind(GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU).To<ChangeStateCommand>()
			.To<ChangeTypeJSceneCommand>().To<GameMenuChangeSetCommand>();

		// Account check uses the same state change and scene switch pair as the menu, without the
		// menu's before and after commands.
		commandBinder.Bind(GameEvents.TO_CHECK_ACCOUNT).To<ChangeStateCommand>().To<ChangeTypeJSceneCommand>();

		//  World.SubScribe.Signal.FreeGame.Online
		commandBinder.Bind(GameEvents.FREE_RETRIGGER).To<RetriggerFreeCommand>();
		// Free-select change and full free change share the state, light and scene chain;
		// CHANGE_FREE additionally starts GemBeforeFreeSelectCommand first.
		commandBinder.Bind(GameEvents.CHANGE_FREE_SELECT).To<ChangeStateCommand>().
		To<ChangeButtonLightCommand>().To<ChangeTypeJSceneCommand>();
		// Commands here are started in listed order, so the pre-free-select work runs before the
		// state and scene change it prepares for.
		commandBinder.Bind(GameEvents.CHANGE_FREE).To<GemBeforeFreeSelectCommand>()
		.To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();

		// World.SubScribe.Signal.Gamble.Online
		commandBinder.Bind(GameEvents.CHANGE_TO_GAMBLE).To<ChangeStateCommand>()
		.To<ChangeButtonLightCommand>().To<BeforeGambleCommand>().
		To<ChangeTypeJSceneCommand>();
		// Live and recovered gamble starts share GetGambleRNGCommand, so a restored gamble fetches
		// its result through the same path as a new one.
		commandBinder.Bind(GameEvents.START_PLAY_GAMBLE).To<GetGambleRNGCommand>();
		// Recovery entry point for a gamble round in progress, mirroring RECOVERY_TAKE_RNG for
		// reel spins.
		commandBinder.Bind(GameEvents.RECOVERY_START_PLAY_GAMBLE).To<GetGambleRNGCommand>();
		// Plain return to base game skips AfterGambleCommand, which runs only on the return bound
		// on the next binding.
		commandBinder.Bind(GameEvents.RETURN_TO_BASE_GAME).To<ChangeStateCommand>()
		.To<ChangeButtonLightCommand>().To<ChangeTypeJSceneCommand>();
		// Leaving gamble runs AfterGambleCommand before state, lights and scene change, so gamble
		// results are settled while still in gamble state.
		commandBinder.Bind(GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE).To<AfterGambleCommand>()
		.To<ChangeStateCommand>().To<ChangeButtonLightCommand>().To<ChangeTypeJSceneCommand>();
		// World.SubScribe.Signal.GameType.Online
		commandBinder.Bind(GameEvents.INTO_FREE_GAME).To<GemBeforeFreeGameCommand>();
		// World.SubScribe.Signal.AutoSwitchCommand.online
		commandBinder.Bind(GameEvents.CHANGE_AUTO_SWITCH).To<ChangeAutoPlayCommand>().To<SambaAutoPlayCommand>();

		// World.SubScribe.Signal.ReturnMathSocketRNG
		commandBinder.Bind (RecoveryEvents.SAVE_BASE_DATA).To<SaveBaseRecoveryCommand> ();
		// One save command per game mode; each recovery snapshot event is handled by its own
		// command class.
		commandBinder.Bind (RecoveryEvents.SAVE_GAMBLE_BACK_BASE_DATA).To<SaveGambleBackBaseRecoveryCommand> ();
		// Free-select progress gets its own snapshot, separate from the free-game snapshot bound
		// next.
		commandBinder.Bind (RecoveryEvents.SAVE_FREE_SELECT_DATA).To<SaveSelectRecoveryCommand> ();
		// Free-game recovery snapshot, matching the FortunesFreeGameRecovery singleton bound
		// below.
		commandBinder.Bind (RecoveryEvents.SAVE_FREE_DATA).To<SaveFreeRecoveryCommand> ();
		// Gamble snapshot; the gamble-back-to-base snapshot above is a separate event and command.
		commandBinder.Bind (RecoveryEvents.SAVE_GAMBLE_DATA).To<SaveGambleRecoveryCommand> ();
		// World.SubscribeSignal.RecoveryGameTypeCommand
		commandBinder.Bind (GameEvents.RECOVERY_TO_BASE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();
		// All four recovery routes run the identical three-command chain, so the destination mode
		// is decided inside the commands from the event that fired.
		commandBinder.Bind(GameEvents.RECOVERY_TO_FREE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();
		// Recovery into free select uses the same chain as base, free and gamble recovery.
		commandBinder.Bind(GameEvents.RECOVERY_TO_FREE_SELECT).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();
		// Recovery into gamble also shares the chain, differing only in event key.
		commandBinder.Bind(GameEvents.RECOVERY_TO_GAMBLE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();
		// World.Subscribe.Signal.GameState
		commandBinder.Bind(GameEvents.LOCK).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Init completion is the only pure state event here that also switches scene, moving from
		// loading into the first game scene.
		commandBinder.Bind(GameEvents.INIT_DONE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>().
		To<ChangeTypeJSceneCommand>();
		// From here to CASH_OVER_CLOSE each state event runs the same pair: ChangeStateCommand
		// first, then ChangeButtonLightCommand, so button lights are set after the state change.
		commandBinder.Bind(GameEvents.ON_ALL_REEL_IS_STOPED).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Non-winning spins use the same state and light pair as reel-stop and win-done events.
		commandBinder.Bind(GameEvents.NOT_WIN).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.CANCEL_SHOW_WIN).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Win display end, separate from START_LISTENER_SHOW_WIN_DONE above, which also runs
		// SambaShowWinOverCommand.
		commandBinder.Bind(GameEvents.SHOW_WIN_DONE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.TAKE_WIN).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.CHANGE_DENOM).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Help creation and help entry are separate events but produce the same state and light
		// pair.
		commandBinder.Bind(GameEvents.CREATE_HELP).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.CHANGE_TO_HELP).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.CHANGE_TO_DENOM).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Auto-play waiting between spins updates state and lights like any manual transition.
		commandBinder.Bind(GameEvents.AUTO_WAIT_NEXT).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.RETURN_TO_BASE_GAME_FROM_HELP).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Hand pay open and close are bound as a pair, as are server lock and cash-over below.
		commandBinder.Bind(GameEvents.HAND_PAY).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.HAND_PAY_CLOSE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Server-side lock, distinct from SystemEvents.LOCK_MACHINE, which goes through
		// CheckCanMachineLockCommand.
		commandBinder.Bind(GameEvents.SERVER_LOCK).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.SERVER_LOCK_CLOSE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		// Cash-over open and close pair, bound the same way as hand pay and server lock.
		commandBinder.Bind(GameEvents.CASH_OVER).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();
		commandBinder.Bind(GameEvents.CASH_OVER_CLOSE).To<ChangeStateCommand>().To<ChangeButtonLightCommand>();

		// Jackpot display start and end change state only; no button-light command is bound for
		// them.
		commandBinder.Bind (GameEvents.SHOW_HIT_JP).To<ChangeStateCommand> ();
		// Separate from SHOW_HIT_JP_DONE, which adds the jackpot to credit instead of changing
		// state.
		commandBinder.Bind (GameEvents.SHOW_HIT_JP_DONE_CHANGE_STATE).To<ChangeStateCommand> ();
		// World.SubScribe.Signal.TestStoreData
		commandBinder.Bind(GameEvents.INIT_RECOVERY_DADA).To<InitRecoveryDataCommand>();

		// World.SubScribe.Signal.OpenOrWash.Online
		commandBinder.Bind(GameEvents.ADD_PLAYER_CREDIT).To<OpenCreditCommand>();
		// Single wash and batch wash are distinct commands bound to distinct events.
		commandBinder.Bind(GameEvents.WASH_PLAYER_CREDIT).To<WashCreditCommand>();
		// Batch wash is triggered by its own start event, not by WASH_PLAYER_CREDIT.
		commandBinder.Bind(GameEvents.START_WASH_PLAYER_CREDIT).To<BatchWashCreditCommand>();
		// Menu settings can be applied on request here, outside the return-from-menu chain that
		// also ends with this command.
		commandBinder.Bind(SystemEvents.CHANGE_GAME_MENU_SET).To<GameMenuChangeSetCommand>();

		// Signature calculation runs as its own command on a system event.
		commandBinder.Bind(SystemEvents.CACLUTE_SIGANATURE).To<SiganatureCommand>();

		// Every hardware input key from here to BigWinOff goes to ButtonParseEventCommand, which
		// must branch on the event key to tell the buttons apart.
		commandBinder.Bind (InputButtonEvents.StopFirstReel).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.StopSecondReel).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.Spin).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.MaximumBet).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.StopThirdReel).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.StopFourthReel).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.CheckAccount).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.SettingMenu).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.Denom).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.StopFifthReel).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.AutoPlay).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.Help).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.HelpExit).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.OpenHistory).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.AttendantKeyIn).To<ButtonParseEventCommand> ();

		// Attendant key out, escape and big-win-off join the same parser, so adding a key needs
		// only another Bind here.
		commandBinder.Bind (InputButtonEvents.AttendantKeyOut).To<ButtonParseEventCommand> ();
		commandBinder.Bind (InputButtonEvents.Escape).To<ButtonParseEventCommand> ();
		// Last input key routed to the shared parser.
		commandBinder.Bind (InputButtonEvents.BigWinOff).To<ButtonParseEventCommand> ();

		// World.Mediation
		// World.SubScribe.Signal.Mediation
		mediationBinder.Bind<RootView> ().To<RootMediator> ();
		// Each view type below gets its mediator created and attached whenever an instance of that
		// view is registered with this context.
		mediationBinder.Bind<ChangeSceneLogoView> ().To<ChangeSceneLogoMediator> ();
		mediationBinder.Bind<IOSStartMsgView> ().To<IOSStartMsgMediator> ();
		mediationBinder.Bind<CancelStartMsgButtonView> ().To<CancelStartMsgButtonMediator>();
		mediationBinder.Bind<LogoView> ().To<LogoMediator> ();

		// Reel, symbol, line and mask views get their gameplay mediators; the reel mediator shown
		// is GemReel54Mediator.
		mediationBinder.Bind<SymbolView> ().To<GemSymbolMediator> ();
		mediationBinder.Bind<ReelView> ().To<GemReel54Mediator> ();
		mediationBinder.Bind<LineView> ().To<LineMediator> ();
		mediationBinder.Bind<MaskView> ().To<MaskMediator> ();
		mediationBinder.Bind<ReelMaskView> ().To<ReelMaskMediator> ();

		// Player credit, win, bet, line and bet-list displays each get their own mediator.
		mediationBinder.Bind<LineBoxView> ().To<LineGameLineBoxMediator> ();
		mediationBinder.Bind<PlayerCreditView> ().To<PlayerCreditMediator> ();
		mediationBinder.Bind<PlayerWinView> ().To<PlayerWinMediator> ();
		mediationBinder.Bind<PlayerBetView> ().To<PlayerBetMediator> ();
		mediationBinder.Bind<PlayerLineView> ().To<PlayerLineMediator> ();
		mediationBinder.Bind<PlayerBetListView> ().To<PlayerBetListTypeJMediator> ();
		// Each camera view (main, top, free, denom, menu, gamble) has its own mediator.
		mediationBinder.Bind<GameMainCameraView> ().To<GameMainCameraMediator> ();
		mediationBinder.Bind<TopCameraView> ().To<TopCameraMediator> ();
		mediationBinder.Bind<FreeGameMainCameraView> ().To<FreeGameMainCameraMediator> ();
		mediationBinder.Bind<DenomCameraView> ().To<DenomCameraMediator> ();
		mediationBinder.Bind<MenuCameraView> ().To<MenuCameraMediator> ();
		mediationBinder.Bind<GambleCameraView> ().To<GambleCameraMediator> ();
		// Denomination button, select button and panel views are mediated separately.
		mediationBinder.Bind<DenomButtonView> ().To<DenomButtonMediator> ();
		mediationBinder.Bind<DenomSelectButtonView> ().To<DenomSelectButtonMediator> ();
		mediationBinder.Bind<DenomView> ().To<DenomMediator> ();

		// Voice and speed toggles; the speed view uses SpeedButtonTypeJMediator.
		mediationBinder.Bind<VoiceButtonView> ().To<VoiceButtonMediator>();
		mediationBinder.Bind<SpeedButtonView> ().To<SpeedButtonTypeJMediator>();

		// Menu, bet and spin controls of the main screen.
		mediationBinder.Bind<MenuButtonView>().To<MenuButtonMediator>();
		mediationBinder.Bind<LineAndBetView> ().To<SambaLineAndBetMediator> ();
		mediationBinder.Bind<BetAddButtonView> ().To<BetAddButtonMediator> ();
		mediationBinder.Bind<BetCutButtonView> ().To<BetCutButtonMediator> ();
		mediationBinder.Bind<HelpButtonView> ().To<HelpButtonTypeJMediator> ();
		mediationBinder.Bind<GambleButtonView> ().To<GambleButtonMediator> ();
		mediationBinder.Bind<SpinButtonView> ().To<SpinButtonMediator> ();

		// Help screen navigation, pages, pay table, gamble help and camera.
		mediationBinder.Bind<HelpExitButtonView> ().To<HelpExitButtonMediator> ();
		mediationBinder.Bind<HelpNextButtonView> ().To<HelpNextButtonMediator> ();
		mediationBinder.Bind<HelpPreviousButtonView> ().To<HelpPreviousButtonMediator> ();
		mediationBinder.Bind<HelpPageView> ().To<HelpPageMediator> ();
		mediationBinder.Bind<HelpPayTableView> ().To<HelpPayTableMediator> ();
		mediationBinder.Bind<HelpGambleView> ().To<HelpGambleMediator> ();
		mediationBinder.Bind<HelpCameraView> ().To<HelpCameraMediator> ();

		// Reel expectation effect and draw-stage views, including the ingot and coin pick views.
		mediationBinder.Bind<ReelExpectView> ().To<GemReelExpectMeidator> ();
		mediationBinder.Bind<DrawCameraView> ().To<DrawCameraMediator> ();
		mediationBinder.Bind<DrawBGView> ().To<DrawBGMediator> ();
		mediationBinder.Bind<IngotView> ().To<IngotMediator> ();
		mediationBinder.Bind<CoinView> ().To<CoinMediator> ();

		// Reel lock overlay.
		mediationBinder.Bind<ReelLockView> ().To<ReelLockMediator> ();

		// Free-game counter and completion board.
		mediationBinder.Bind<FreeTimesView> ().To<GemFreeTimesTypeJMediato> ();
		mediationBinder.Bind<FreeCompleteBoardView> ().To<SambaFreeCompleteBoardMediator> ();

		// Gamble screen, its selection, card, start and take-win controls.
		mediationBinder.Bind<GambleView> ().To<GambleMediator> ();
		mediationBinder.Bind<SelectBtnView> ().To<SelectBtnMediator> ();
		mediationBinder.Bind<PokerView> ().To<PokerMediator> ();
		mediationBinder.Bind<StartGambleView> ().To<StartGambleMediator> ();
		mediationBinder.Bind<TakeWinBtnView> ().To<TakeWinBtnMediator> ();

		// Big-win presentation view.
		mediationBinder.Bind<BigwinView> ().To<BigwinMediator> ();

		// Message areas and backgrounds around the reels.
		mediationBinder.Bind<LeftMsgView> ().To<LeftMsgMediator> ();
		mediationBinder.Bind<BackGroundView> ().To<BackGroundMediator> ();
		mediationBinder.Bind<DenomBackGroundView> ().To<DenomBackGroundMediator> ();
		mediationBinder.Bind<CenterMsgView> ().To<CenterMsgMediator> ();
		mediationBinder.Bind<RightMsgView> ().To<RightMsgMediator> ();

		// Version and game-sequence text, plus the auto-play button.
		mediationBinder.Bind<VersionMsgView> ().To<VersionMsgMediator> ();
		mediationBinder.Bind<GameSeqMsgView> ().To<GameSeqMsgMediator> ();
		mediationBinder.Bind<AutoPlayButtonView> ().To<AutoPlayButtonTypeJMediator>();

		// Error and exit boards with their confirm and cancel buttons.
		mediationBinder.Bind<ErrorBoardView> ().To<ErrorBoardMediator> ();
		mediationBinder.Bind<ExitBoardView> ().To<ExitBoardMediator> ();
		mediationBinder.Bind<CancelExitGameButtonView> ().To<CancelExitGameButtonMediator> ();
		mediationBinder.Bind<ExitGameButtonView> ().To<ExitGameButtonMediator> ();
		mediationBinder.Bind<ErrorExitGameButtonView> ().To<ErrorExitGameButtonMediator> ();


		// Event list canvas and its page buttons.
		mediationBinder.Bind<EventCanvasView> ().To<EventCanvasMediator> ();
		mediationBinder.Bind<EventNextpagBtnView> ().To<EventNextpagBtnMediator> ();
		mediationBinder.Bind<EventPrepagBtnView> ().To<EventPrepagBtnMediator> ();

		// Jackpot pool, hit mark, broadcast and win views.
		mediationBinder.Bind<JpPoolView> ().To<JpPoolMediator> ();
		mediationBinder.Bind<JpHitMarkView> ().To<JpHitMarkMediator> ();
		mediationBinder.Bind<JpHitBrocastView> ().To<JpHitBrocastMediator> ();
		mediationBinder.Bind<JPwinView> ().To<JPwinMediator> ();

		// World.Setting
		// World.Setting.Model
		injectionBinder.Bind<IMathService>().To<GemWebMathService>().ToSingleton();

		// Platform, socket and log services are singletons, so all commands share one connection
		// and one logger.
		injectionBinder.Bind<IPlatFormService>().To<DllPlatFormService>().ToSingleton();
		// A single websocket instance for the context; its state is tracked by the IWebsocketState
		// singleton below.
		injectionBinder.Bind<IWebSocket>().To<OnlineWebSocket>().ToSingleton();
		injectionBinder.Bind<ILogService>().To<DllLogService>().ToSingleton();
		// RNG and strips are singletons alongside the math service bound above.
		injectionBinder.Bind<IMathRNG>().To<MathRNG>().ToSingleton();
		injectionBinder.Bind<IMathStrips>().To<WebMathStrips>().ToSingleton();

		// Game and player data are singletons, shared by every command that reads or changes
		// credit, bet or game results.
		injectionBinder.Bind<IGameData>().To<GemGameData>().ToSingleton();
		injectionBinder.Bind<IPlayerData>().To<GemOnlinePlayerData>().ToSingleton();
		// Bound without ToSingleton, so each injection of this interface gets a new
		// ServerCommandData.
		injectionBinder.Bind<IServerCommandData>().To<ServerCommandData> ();
		// Also per-injection, unlike the surrounding model bindings.
		injectionBinder.Bind<ITotalEvent> ().To<TotalEvent> ();
		// Line data uses LineDataByLineNum; reel data, game state and roll-win timing are
		// singletons.
		injectionBinder.Bind<ILineData>().To<LineDataByLineNum>().ToSingleton();
		injectionBinder.Bind<IReelData>().To<ReelData>().ToSingleton();
		injectionBinder.Bind<IGameState>().To<GameState>().ToSingleton();
		injectionBinder.Bind<IRollWinTime>().To<RollWinTime>().ToSingleton();

		// Shared scene object registry.
		injectionBinder.Bind<IGameObj>().To<GameObj>().ToSingleton();
		// One history singleton per game mode: base, free, free select and gamble.
		injectionBinder.Bind<IBaseGameHistory>().To<FortunesBaseGameHistory>().ToSingleton();
		injectionBinder.Bind<IFreeGameHistory>().To<FortunesFreeGameHistory>().ToSingleton();
		injectionBinder.Bind<IFreeSelectGameHistory>().To<FortunesSelectGameHistory>().ToSingleton();
		injectionBinder.Bind<IGambleGameHistory>().To<FortunesGambleHistory>().ToSingleton();

		// Recovery state plus one recovery store per mode, matching the SAVE_*_DATA commands
		// above.
		injectionBinder.Bind<IRecoveryGameState>().To<RecoveryGameState>().ToSingleton();
		injectionBinder.Bind<IBaseGameRecovery>().To<FortunesBaseGameRecovery>().ToSingleton();
		injectionBinder.Bind<IFreeSelectRecovery>().To<FortunesFreeSelectRecovery>().ToSingleton();
		injectionBinder.Bind<IFreeGameRecovery>().To<FortunesFreeGameRecovery>().ToSingleton();
		injectionBinder.Bind<IGambleRecovery>().To<FortunesGambleRecovery>().ToSingleton();

		// Command definitions, websocket state and EEPROM data.
		injectionBinder.Bind<ICommandLinDefine>().To<CommandLinDefine>().ToSingleton();
		injectionBinder.Bind<IWebsocketState>().To<WebsocketState>().ToSingleton();
		// EEPROM data singleton for the context.
		injectionBinder.Bind<IEEPROMData>().To<EEPROMData>().ToSingleton();

		// CreditMeters is registered under two interfaces, each through its own binding, and
		// Meters the same way below.
		injectionBinder.Bind<ICreditMeters>().To<CreditMeters>().ToSingleton();
		injectionBinder.Bind<shiftICreditMeters>().To<CreditMeters>().ToSingleton();
		injectionBinder.Bind<ISystemObj>().To<SystemObj>().ToSingleton();
		injectionBinder.Bind<IMeters>().To<Meters>().ToSingleton();
		// Second interface binding for Meters, paired with IMeters above.
		injectionBinder.Bind<shiftIMeters>().To<Meters>().ToSingleton();


		// Jackpot pool data singleton, read by the jackpot views and commands.
		injectionBinder.Bind<IJPPoolsData>().To<JPPoolsData>().ToSingleton();

		// 遊戲結束
		commandBinder.Bind(GameEvents.PROGRAM_DESTROY).To<StopCommand>();
	}
	// 機台遊戲MapBindings
	private void menuMapBindings ()
	{

		// Every menu scene load event uses LoadSceneCommand, so it must choose the scene from the
		// event key.
		commandBinder.Bind(GameMenuEvents.LOAD_MAIN_MENU_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_RECORDS_SETTING_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_COIN_SETTING_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_FUNCTION_SETTING_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_PASSWORD_SETTING_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_INIT_MACHINE_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_BALANCE_EVENT_LIST_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_EVENT_LIST_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_TESTING_BUTTON_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_TESTING_SOUND_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_TESTING_SCREEN_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_TESTING_SCENE).To<LoadSceneCommand>();
		commandBinder.Bind(GameMenuEvents.LOAD_CLEAR_AUDIT_RECORDS_SCENE).To<LoadSceneCommand>();
		// Accounting system scene load; the key is used as it stands.
		commandBinder.Bind(GameMenuEvents.LOAS_ACCOUNTING_SYSTEM_SETTING_SCENE).To<LoadSceneCommand>();
		// Saving accounting settings uses its own command, not the scene loader.
		commandBinder.Bind(AccountingSystemEvent.SaveEvent.SAVE_SETTING).To<AccountingSystemCommand>();
		// The new function-setting scene loads through the same shared loader.
		commandBinder.Bind(GameMenuEvents.LOAD_NEW_FUNCTION_SETTING_SCENE).To<LoadSceneCommand>();

		// 密碼介面
		commandBinder.Bind(PasswordSettingButtonEvent.ButtonEvents.CLICK_BUTTON).To<PasswordSettingCommand>();
		// Init頁面
		commandBinder.Bind(InputEvents.EraseStorage).To<InitMachineCommand>();
		// Meters
		commandBinder.Bind(InputEvents.InitShitMeters).To<MetersCommand>();
		// new_Function_Setting
		commandBinder.Bind(newFunctionSettingEvent.SaveEvent.SAVE_DENOM_SELECTION).To<newFunctionSettingCommand>();

		// MediatorBind
		mediationBinder.Bind<GameMenuCameraView>().To<GameMenuCameraMediator>();
		// Exit and return-to-game buttons for the menu.
		mediationBinder.Bind<ExitBtnView>().To<ExitBtnMediator>();
		mediationBinder.Bind<Return2GameBtnView>().To<Return2GameBtnMediator>();

		// Test list menu canvas.
		mediationBinder.Bind<SettingTestListMenuCanvasView>().To<SettingTestListMenuCanvasMediator>();

		// Coin setting screen: canvas, buttons and text.
		mediationBinder.Bind<CoinSettingCanvasView>().To<CoinSettingCanvasMediator>();
		mediationBinder.Bind<CoinSettingBtnView>().To<CoinSettingBtnMediator>();
		mediationBinder.Bind<CoinSettingTextView>().To<CoinSettingTextMediator>();

		// Function setting screen: canvas, text and buttons.
		mediationBinder.Bind<FunctionSettingCanvasView>().To<FunctionSettingCanvasMediator>();
		mediationBinder.Bind<FunctionSettingTextView>().To<FunctionSettingTextMediator>();
		mediationBinder.Bind<FunctionSettingBtnView>().To<FunctionSettingBtnMediator>();

		// New function setting screen, with number and denomination views as well.
		mediationBinder.Bind<newFunctionSettingCanvasView>().To<newFunctionSettingCanvasMediator>();
		mediationBinder.Bind<newFunctionSettingTextView>().To<newFunctionSettingTextMediator>();
		mediationBinder.Bind<newFunctionSettingBtnView>().To<newFunctionSettingBtnMediator>();
		mediationBinder.Bind<newFunctionNumberView>().To<newFunctionNumberMediator>();
		mediationBinder.Bind<newFunctionDenomView>().To<newFunctionDenomMediator>();

		// Records and machine-initialisation canvases.
		mediationBinder.Bind<RecordsSettingCanvasView>().To<RecordsSettingCanvasMediator>();
		mediationBinder.Bind<InitMachineCanvasView>().To<InitMachineCanvasMediator>();

		// Password setting screen and its key-in panel.
		mediationBinder.Bind<PasswordSettingBtnView>().To<PasswordSettingBtnMediator>();
		mediationBinder.Bind<PasswordSettingCanvasView>().To<PasswordSettingCanvasMediator>();
		mediationBinder.Bind<PasswordSettingTextView>().To<PasswordSettingTextMediator>();
		mediationBinder.Bind<PwdKeyinPanelView>().To<PwdKeyinPanelMediator>();

		// Machine testing, button testing and light views, plus exit and admin return buttons.
		mediationBinder.Bind<MachineTestingCanvasView>().To<MachineTestingCanvasMediator>();
		mediationBinder.Bind<ButtonSettingCanvasView>().To<ButtonSettingCanvasMediator>();
		mediationBinder.Bind<ButtonImgLightView>().To<ButtonImgLightMediator>();
		mediationBinder.Bind<ExitPWDBtnFunView>().To<ExitPWDBtnFunMediator>();
		mediationBinder.Bind<ReturnAdminBtnView>().To<ReturnAdminBtnMediator>();
		// Meters text and canvas.
		mediationBinder.Bind<MetersTextView>().To<MetersTextMediator>();
		mediationBinder.Bind<MetersCanvasView>().To<MetersCanvasMediator>();

		// Accounting system settings canvas, IP input and submit, clear and use-system controls.
		mediationBinder.Bind<AccountingSystemSetingCanvasView>().To<AccountingSystemSetingCanvasMediator>();
		mediationBinder.Bind<AccountingIPInputView>().To<AccountingIPInputMediator>();
		mediationBinder.Bind<AccountingIPBtnSubmitView>().To<AccountingIPBtnSubmitMediator>();
		mediationBinder.Bind<AccountingIPBtnClearView>().To<AccountingIPBtnClearMediator>();
		mediationBinder.Bind<AccountingIPTextView>().To<AccountingIPTextMediator>();
		mediationBinder.Bind<AccountingIPNumberView>().To<AccountingIPNumberMediator>();
		mediationBinder.Bind<AccountingIPBtnUseSystemView>().To<AccountingIPBtnUseSystemMediator>();
		// Exit button for the meters screen.
		mediationBinder.Bind<ExitMetersBtnView>().To<ExitMetersBtnMediator>();

		// Password state singleton shared by the password command and its views.
		injectionBinder.Bind<IMenuPasswordSettingState>().To<MenuPasswordSettingState>().ToSingleton();

		// IO button singleton; init, meter, accounting and function states are shared singletons
		// too.
		injectionBinder.Bind<IIOButtons>().To<IOButtons>().ToSingleton();
		injectionBinder.Bind<IInitMachineState>().To<InitMachineState>().ToSingleton();
		injectionBinder.Bind<IMeterState>().To<MeterState>().ToSingleton();
		injectionBinder.Bind<IAccountingSystemState>().To<AccountingSystemState>().ToSingleton();
		// Function setting data and function state are separate singletons.
		injectionBinder.Bind<IFunctionSetting>().To<FunctionSetting>().ToSingleton();
		injectionBinder.Bind<IFunctionState>().To<FunctionState>().ToSingleton();
		// Output meters singleton, last of the menu bindings.
		injectionBinder.Bind<IOutputMeters>().To<OutputMeters>().ToSingleton();
	}
}
