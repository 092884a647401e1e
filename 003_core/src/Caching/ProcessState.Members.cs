namespace Caching
{
	/// <summary>
	/// Quote subscription state of an instrument. The data cache polls it (GetPendingChange) and subscribes (1)
	/// or unsubscribes (-1) the instrument, then reports the change done (SubscriptionDone / UnsubscriptionDone).
	/// </summary>
	internal partial class ProcessState
	{
		/// <summary>The instrument is no more available: forget the subscription.</summary>
		internal void Forget()
		{
			state = StateNone;
			busy = false;
		}

		/// <summary>What the data cache has to do: 1 subscribe, -1 unsubscribe, 0 nothing.</summary>
		internal int GetPendingChange()
		{
			if (busy)
				return 0;
			if (state == StateStarted)
			{
				busy = true;
				return 1;
			}
			if (state == StateStopped)
			{
				busy = true;
				return -1;
			}
			return 0;
		}

		/// <summary>The subscription is done.</summary>
		internal void SubscriptionDone()
		{
			busy = false;
			if (state == StateStarted)
				state = StateRunning;
		}

		/// <summary>The unsubscription is done.</summary>
		internal void UnsubscriptionDone()
		{
			busy = false;
			if (state == StateStopped)
				state = StateNone;
		}

		/// <summary>Quotes are wanted.</summary>
		internal void RequestQuotes()
		{
			if (state != StateRunning)
				state = StateStarted;
		}

		/// <summary>Quotes are no more wanted.</summary>
		internal void ReleaseQuotes()
		{
			if (state == StateRunning || state == StateStopped || (state == StateStarted && busy))
				state = StateStopped;
			else
				state = StateNone;
		}
	}
}
