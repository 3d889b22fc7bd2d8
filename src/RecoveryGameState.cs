/*
 * Records which state and scene the game was in and whether the screen must be restored after a
 * power loss. It keeps these in a property class behind IRecoveryGameState and in a marshaled
 * struct, and setData copies between them.
 */
using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class RecoveryGameState : IRecoveryGameState
{
    public RecoveryGameState() { }
    /// <summary> 目前遊戲狀態 </summary>
    public int currentState { get; set; }

    /// <summary> 目前場景狀態 </summary>
    public int currentScene { get; set; }

    /// <summary> 異常斷電後是否須要在重新進入遊戲時將呈現畫面復原 </summary>
    public bool needRecovery { get; set; }



    public void setData(IRecoveryGameState data)
    {
        currentState = data.currentState;
        currentScene = data.currentScene;
        needRecovery = data.needRecovery;
    }

    public void setData(strRecoveryGameState data)
    {
        currentState = data.currentState;
        currentScene = data.currentScene;
        needRecovery = data.needRecovery;
    }
}

/// <summary>
/// Laid out as two ints then a bool, which marshals by default as 4 bytes, for 12 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strRecoveryGameState
{
    /// <summary> 目前遊戲狀態 </summary>
    public int currentState;

    /// <summary> 目前場景狀態 </summary>
    public int currentScene;

    /// <summary> 異常斷電後是否須要在重新進入遊戲時將呈現畫面復原 </summary>
    public bool needRecovery;

    public strRecoveryGameState(
        int currentState,
        int currentScene,
        bool needRecovery)
    {
        this.currentState = currentState;
        this.currentScene = currentScene;
        this.needRecovery = needRecovery;
    }

    /// <summary>
    /// This changes the struct in place, so calling it on a copy, such as a struct returned by a
    /// property, leaves the stored value unchanged.
    /// </summary>
    public void setData(IRecoveryGameState data)
    {
        currentState = data.currentState;
        currentScene = data.currentScene;
        needRecovery = data.needRecovery;
    }
}
