/*
 * Keeps a WebSocket link alive from a background thread that wakes every 500 ms. While the socket
 * is open, each wake sends one queued message; while it is not, the wake starts a connect unless
 * one is already pending. SendData only queues. The connecting flag is set before Connect and
 * cleared in OnClose, so the next wake can retry after the link closes.
 */
namespace PlayerTrackingSystem
{
    using System;
    using System.Threading;
    using WebSocketSharp;

    public class WebSocketClient
    {
        private WebSocket ws;
        // 發送訊息queue
        MessageQueue sendQueue;

        // websocket 監聽 + 客戶端通信 Thread
        public Thread myThread;
        // 執行狀態
        private volatile bool _shouldStop;
        // 正在進行連線中
        bool connecting = false;

        public WebSocketClient()
        {
        }

        public void connect(string ServerIP)
        {
            // a repeated connect first ends the last one's thread and socket
            if (myThread != null)
            {
                Close();
                // Cleared after Close so that the new thread's loop runs.
                _shouldStop = false;
            }
            ws = new WebSocket(ServerIP + "/User");
            ws.OnOpen += OnOpen;
            ws.OnClose += OnClose;
            ws.OnError += OnError;
            ws.OnMessage += OnMessage;
            ws.WaitTime = TimeSpan.FromSeconds(30);
            sendQueue = new MessageQueue();

            myThread = new Thread(Run);
            // A background thread does not keep the process alive on exit.
            myThread.IsBackground = true;
            myThread.Start();
        }

        // ends the polling thread, then closes the socket
        public void Close()
        {
            // Join waits for the loop to see the flag, up to one 500 ms sleep, before the socket
            // is closed.
            _shouldStop = true;
            myThread.Join();
            ws.Close();
        }

        private void Run()
        {
            while (!_shouldStop)
            {
                if (ws.IsAlive)
                {
                    // One message goes out per wake, so at most two messages a second are sent.
                    if (sendQueue.Count() > 0)
                    {
                        ws.Send((string)sendQueue.Dequeue());
                    }
                }
                else
                {
                    if (!connecting)
                    {
                        connecting = true;
                        // Connect blocks this thread until the handshake ends, so no queued
                        // message is sent in the meantime.
                        ws.Connect();
                    }
                }
                Thread.Sleep(500);
            }
        }

        private void OnOpen(System.Object sender, EventArgs e)
        {
        }

        private void OnMessage(System.Object sender, MessageEventArgs e)
        {
        }

        private void OnClose(System.Object sender, CloseEventArgs e)
        {
            // Lets Run start a new connect attempt on its next wake.
            connecting = false;
        }

        private void OnError(System.Object sender, ErrorEventArgs e)
        {
        }

        public void SendData(string data)
        {
            // sent by Run once the socket is open
            sendQueue.Enqueue(data);
        }
    }
}
