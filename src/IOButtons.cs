/*
 * Tracks the last seen state of 17 platform buttons and reports only changes. peekBtnState reads
 * one button from the platform service; if the reading differs from the stored state it stores and
 * returns it, otherwise it returns NO_CHANGE.
 */
using System.Linq;

public class IOButtons : IIOButtons
{
    public static readonly int _MAX_BTN_NUM = 17;
    public readonly byte PressedButton = 0;
    public readonly byte ReleasedButton = 1;

    [Inject]
    public IPlatFormService platForm { get; set; }

    /// <summary>
    /// Every slot starts at 1, the ReleasedButton value, so a first read of 0 counts as a change.
    /// </summary>
    public int[] status = Enumerable.Repeat(1, _MAX_BTN_NUM).ToArray();

    public int MAX_BTN_NUM
    {
        get
        {
            return _MAX_BTN_NUM;
        }
    }

    public int AttendantKeyOutEventHash { get; set; }

    public void InitStatus()
    {
    }

    public int peekBtnState(byte index)
    {
        int state = platForm.GetButtonInputByID(index);

        if (status[index] != state)
        {
            status[index] = state;

            return state;
        }

        return (int)IOButtonEvent.ButtonStatus.NO_CHANGE;
    }
}
