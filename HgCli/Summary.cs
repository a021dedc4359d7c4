/*
 * Holds incoming and outgoing counts; IsIncoming and IsOutgoing are true only when the matching
 * count is above zero.
 */
namespace HgCli
{
	public class Summary
	{
        IHg _hg;
        public int Incoming;
        public int Outgoing;
        public bool IsExactIncoming;
	    public bool IsIncoming
	    {
            get { return Incoming > 0; }
	    }

        public bool IsOutgoing
        {
            get { return Outgoing > 0; }
        }

		public Summary(IHg hg)
		{
            _hg = hg;
		}
	}
}
