/*
 * Two double arrays, RNG and SelectIndex, with no behaviour attached.
 */
namespace GameWebSocketServer
{
    public class ServerResponseLuckyGameSelectDetail
    {
        public double[] RNG { get; set; }

        public double[] SelectIndex { get; set; }
    }
}
