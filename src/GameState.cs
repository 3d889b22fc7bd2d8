/*
 * Mutable record of where the game is: its flow state, select mode, current and previous scene,
 * auto play and big win states, attendant key state, and two lock flags. Every member is an auto
 * property with no logic, so callers must keep them consistent.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class GameState : IGameState
{
    public GamesEvent.GameStates currentState
    {
        get;
        set;
    }

    public GamesEvent.GameSelectState gameSelectState
    {
        get;
        set;
    }

    public GamesEvent.GameScenes currentScene
    {
        get;
        set;
    }

    public GamesEvent.GameScenes lastScene
    {
        get;
        set;
    }

    public GamesEvent.AutoPlayStates autoPlayState
    {
        get;
        set;
    }

    public GamesEvent.BigwinStates bigwinState
    {
        get;
        set;
    }

    public GamesEvent.AttendantKeyOutState AttendantKeyOutState
    {
        get;
        set;
    }
    public bool machineWantLock
    {
        get;
        set;
    }

    public bool machineLock
    {
        get;
        set;
    }
}
