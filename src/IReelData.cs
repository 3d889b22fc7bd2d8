/// <summary>
/// Per-reel icon and stop indexes, lock flags and a locked-reel count.
/// </summary>
public interface IReelData
{
    int[] nowIconIndex { get; set; }
    int[] stopIndex { get; set; }

    bool[] reelLocked { get; set; }
    int reelLockedCount { get; set; }
}
