// Stand-in for the remote USB gateway client (ElnonoUsbGateServerDLL.Initiator), a device gateway
// that shares a scanner attached to a remote desktop's client over a port and that no registry
// serves. It is never connected: connecting fails, no device can be selected.
namespace ElnonoUsbGateServerDLL
{
    public class Initiator
    {
        /// <summary>Connects the gateway on a port: there is no gateway, so false.</summary>
        public bool AutoConnect(string port, string host, int timeOut, int mode)
        {
            return false;
        }

        public bool CheckConnected(string port)
        {
            return false;
        }

        public bool AutoDisconnect(string port)
        {
            return true;
        }

        /// <summary>The chosen device's address ("" when none, as here).</summary>
        public string SelectDevice(int deviceType, int mode)
        {
            return "";
        }
    }
}
