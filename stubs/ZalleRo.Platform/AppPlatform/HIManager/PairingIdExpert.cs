// Stand-in for the platform's pairing id of accessories and instruments: the instrument class in the top
// byte, the network id in the lower three bytes.
namespace ZalleRo.AppPlatform.HIManager
{
	public static class PairingIdExpert
	{
		public static int CombinePairingId(byte hiClass, int networkId)
		{
			return (hiClass << 24) | (networkId & 0xFFFFFF);
		}

		public static void SplitPairingId(int pairingId, ref byte hiClass, ref int networkId)
		{
			hiClass = (byte)((pairingId >> 24) & 0xFF);
			networkId = pairingId & 0xFFFFFF;
		}
	}
}
