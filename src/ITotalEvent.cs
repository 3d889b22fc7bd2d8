/// <summary>
/// Event log entry: int type, form, code and value, text and strEventTime.
/// </summary>
public interface ITotalEvent
{
	int EventType { get; set; }	
	int EventForm { get; set; }	
	int EventCode { get; set; }	
	int EventValue { get; set; }
	string EventContext { get; set; }
	strEventTime EventTime { get; set; }
}
