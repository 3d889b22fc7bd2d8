/*
 * Represents a logged system event: type, form, code, value, a text context and a timestamp.
 * TotalEvent is the class form and strTotalEvent the fixed-layout struct; setData on each copies
 * the four int fields and the time from the other form, leaving EventContext alone since the
 * struct has no field for it. strEventTime packs a timestamp into a short year and five bytes and
 * prints it.
 */
using System;
using System.Runtime.InteropServices;

public class TotalEvent : ITotalEvent
{
    public int EventType
    {
        get;
        set;
    }

    public int EventForm
    {
        get;
        set;
    }

    public int EventCode
    {
        get;
        set;
    }

    public int EventValue
    {
        get;
        set;
    }

    public string EventContext
    {
        get;
        set;
    }

    public strEventTime EventTime
    {
        get;
        set;
    }

    public void setData(ITotalEvent data)
    {
        EventType = data.EventType;
        EventForm = data.EventForm;
        EventCode = data.EventCode;
        EventValue = data.EventValue;
        EventTime = data.EventTime;
    }

    public void setData(strTotalEvent data)
    {
        EventType = data.EventType;
        EventForm = data.EventForm;
        EventCode = data.EventCode;
        EventValue = data.EventValue;
        EventTime = data.EventTime;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strTotalEvent
{
    public int EventType;
    public int EventForm;
    public int EventCode;
    public int EventValue;
    public strEventTime EventTime;

    public strTotalEvent(int EventType, int EventForm, int EventCode, int EventValue,
    strEventTime EventTime)
    {
        this.EventType = EventType;
        this.EventForm = EventForm;
        this.EventCode = EventCode;
        this.EventValue = EventValue;
        this.EventTime = EventTime;
    }

    /// <summary>
    /// Changes the struct itself; called on a copy, such as one read from a property, only the copy
    /// changes.
    /// </summary>
    public void setData(ITotalEvent data)
    {
        EventType = data.EventType;
        EventForm = data.EventForm;
        EventCode = data.EventCode;
        EventValue = data.EventValue;
        EventTime = data.EventTime;
    }
}

/// <summary>
/// Packed sequentially for marshaling; the fields are private, so only the constructor assigns
/// them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strEventTime
{
    private Int16 Year;
    private byte Month;
    private byte Day;
    private byte Hour;
    private byte Minute;
    private byte Second;

    public strEventTime(Int16 Year, byte Month, byte Day,
                        byte Hour, byte Minute, byte Second)
    {
        this.Year = Year;
        this.Month = Month;
        this.Day = Day;
        this.Hour = Hour;
        this.Minute = Minute;
        this.Second = Second;
    }

    public override string ToString()
    {
        // Gives year/MM/dd, two spaces, then HH:mm:ss; the year is not padded, so month 3 prints
        // as 03 but year 5 prints as 5.
        return Year.ToString() + "/" + Month.ToString("d2") + "/" + Day.ToString("d2") + "  " +
               Hour.ToString("d2") + ":" + Minute.ToString("d2") + ":" + Second.ToString("d2");
    }
}
