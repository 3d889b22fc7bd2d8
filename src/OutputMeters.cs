/*
 * Carries a credit out amount and a pushing flag, as a class behind IOutputMeters and as a struct
 * with fixed field layout. Each setData overload and each struct constructor copies both fields,
 * moving values between the two forms.
 */
using System.Runtime.InteropServices;

public class OutputMeters: IOutputMeters
{
    public ulong CreditOut
    {
        get;
        set;
    }

    public bool CreditOutPushing
    {
        get;
        set;
    }

    public void setData(IOutputMeters data)
    {
        CreditOut = data.CreditOut;
        CreditOutPushing = data.CreditOutPushing;
    }

    public void setData(strOutputMeters data)
    {
        CreditOut = data.CreditOut;
        CreditOutPushing = data.CreditOutPushing;
    }
}

/// <summary>
/// Sequential layout with 4-byte packing fixes field order and alignment for marshaling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strOutputMeters
{
    public ulong CreditOut;
    public bool CreditOutPushing;

    public strOutputMeters(IOutputMeters data)
    {
        CreditOut = data.CreditOut;
        CreditOutPushing = data.CreditOutPushing;
    }

    public strOutputMeters(ulong CreditOut, bool CreditOutPushing)
    {
        this.CreditOut = CreditOut;
        this.CreditOutPushing = CreditOutPushing;
    }
}
