using System.Threading;

namespace ViCSiM
{
	/// <summary>
	/// A light lock that spins until it is free. The default value is free; it is not
	/// re-entrant, and it must stay a (non-readonly) field, never copied.
	/// </summary>
	public struct FastSpinLock
	{
		private int m_Taken;

		public void Enter()
		{
			SpinWait spin = new SpinWait();
			while (Interlocked.CompareExchange(ref m_Taken, 1, 0) != 0)
			{
				spin.SpinOnce();
			}
		}

		public void Exit()
		{
			Volatile.Write(ref m_Taken, 0);
		}
	}
}
