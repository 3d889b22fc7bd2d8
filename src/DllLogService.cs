/*
 * Appends timestamped log lines to two text files, a main one and an "Ex" one, and optionally
 * echoes each line to the Unity console. connect must run before anything reaches the files. Until
 * then, and again after Dispose closes and nulls the streams, Trace and ExTrace print only through
 * Debug.Log. Both tracing methods do nothing unless the injected command's isLog flag is true.
 */
using UnityEngine;
using System;
using System.IO;

public class DllLogService : ILogService
{
	public string LogFile = "log.txt";
    public string ExLogFile = "Exlog.txt";
	public bool   EchoToConsole = true;
	public bool   AddTimeStamp = true;

	private StreamWriter OutputStream = null;
    private StreamWriter ExOutputStream = null;
	
    [Inject]
    public ICommandLinDefine command { get; set; }

    public void connect()
    {
        // Both paths are relative to the process working directory, and the true argument makes
        // each writer append to an existing file rather than overwrite it.
        OutputStream = new StreamWriter(LogFile, true);
        ExOutputStream = new StreamWriter(ExLogFile, true);
    }

	// Implement IDisposable
	private bool disposed = false;
	public void Dispose()
	{
	    Dispose(true);
		GC.SuppressFinalize(this);           
	}

	/// <summary>
	/// The finalizer also reaches this method, so the streams are closed on both paths and the
	/// disposed flag stops a second close.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (!disposed)
		{
			if (disposing)
			{
				// Cleanup managed objects
			}
			// Cleanup unmanaged objects
			if (OutputStream != null)
			{
				OutputStream.Close(); OutputStream = null;
			}
            if (ExOutputStream != null)
            {
                ExOutputStream.Close(); ExOutputStream = null;
            }
		    disposed = true;
		}
	}
	
	~DllLogService()
	{
		Dispose(false);
	}
	
	// Write message to the LogFile and optionally to UnityEngine.Debug.Log
	private void Write(string message)
	{
		if (AddTimeStamp)
		{
			DateTime now = DateTime.Now;
			// H:mm:ss is a 24-hour clock with no leading zero on the hour, so a message at 9:05:03
			// becomes "[9:05:03] message".
			message = String.Format("[{0:H:mm:ss}] {1}", now, message);
		}
		if (OutputStream != null)
		{
			OutputStream.WriteLine(message);
			// Flush frequently in case of crash
			OutputStream.Flush();
		}
		// The console echo is stamped too, because message was already rewritten above.
		if (EchoToConsole) 
		{
			Debug.Log(message);
		}
	}

    private void ExWrite(string message)
    {
        if (AddTimeStamp)
        {
            DateTime now = DateTime.Now;
            message = String.Format("[{0:H:mm:ss}] {1}", now, message);
        }
        if (ExOutputStream != null)
        {
            ExOutputStream.WriteLine(message);
            // Flush frequently in case of crash
            ExOutputStream.Flush();
        }
        if (EchoToConsole)
        {
            Debug.Log(message);
        }
    }
	
	// Implement ILogService
	public void Trace(string Message)
	{
        if (command.isLog)
        {
            // Without an open file the message goes straight to the console, with no timestamp and
            // whatever EchoToConsole says.
            if (OutputStream != null)
                Write(Message);
            else
                Debug.Log(Message);
        }
	}

    public void ExTrace(string Message)
    {
        if (command.isLog)
        {
            if (ExOutputStream != null)
                ExWrite(Message);
            else
                Debug.Log(Message);
        }
    }
}
