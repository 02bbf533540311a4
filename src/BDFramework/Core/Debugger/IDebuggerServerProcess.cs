/*
 * Takes a received debugger message string and returns a byte array.
 */
namespace BDFramework.Core.Debugger
{
    public interface IDebuggerServerProcess
    {
        byte[] OnReceiveMsg(string content);
    }
}
