// Stand-in for the platform's change of the proposed receivers: the receiver set before and the one proposed now.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class ProposedReceiverChangedInfo
	{
		public ProposedReceiverChangedInfo(Receiver[] currentSetReceivers, Receiver[] proposedReceivers)
		{
			CurrentSetReceivers = currentSetReceivers;
			ProposedReceivers = proposedReceivers;
		}

		public Receiver[] CurrentSetReceivers { get; private set; }
		public Receiver[] ProposedReceivers { get; private set; }

		public bool HasSideChangedToReceiver(Side side, Receiver receiver)
		{
			int i = side == Side.Right ? 1 : 0;
			return ProposedReceivers[i] == receiver && CurrentSetReceivers[i] != receiver;
		}
	}
}
