/*
 * Pairs a byte array with len, the count of bytes in use.
 */
namespace IxnoMex.Net
{
    /// <summary>
    /// kcp假udp需要转成真udp的缓存obj
    /// </summary>
   public class KcpToUdpDataObj  {

        public byte[] buffer;

        public int len;
    }
}
