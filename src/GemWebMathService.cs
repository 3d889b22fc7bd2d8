/*
 * Sets up a fixed reel layout of 5 columns by 4 rows, one-element number and color arrays, and a
 * placeholder math version. Each per-reel array is sized from reelXCount, so that count must be
 * assigned first.
 */
using System;
using UnityEngine;
using strange.extensions.context.api;

public class GemWebMathService : WebMathService
{
    public GemWebMathService()
    {
    }

    public override void getMathInfo()
    {
        game.gameMathVersion = "testVersion";

        numbers = new UInt32[1];

        colors = new UInt32[1];
        rng.gamblePokerColor = colors;

        strips.reelXCount = 5;
        strips.reelYCount = 4;

        reelData.nowIconIndex = new int[strips.reelXCount];
        reelData.stopIndex = new int[strips.reelXCount];
        reelData.reelLocked = new bool[strips.reelXCount];
        // The reels show the strips' start until the first result comes in.
        rng.baseGameRNG = new uint[strips.reelXCount];
    }
}
