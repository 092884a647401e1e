using System;
using System.Collections.Generic;

namespace App.Layout
{
	internal partial class AutoRefresher
	{
		/// <summary>
		/// Timer tick: hands the queued actions, in order, to the handlers set (the first handler by the current priority first)
		/// </summary>
		private void reload(object sender, EventArgs e)
		{
			if (isUpdate)
			{
				return;
			}
			StatusKind[] queued;
			lock (actions)
			{
				if (actions.Count == 0)
				{
					return;
				}
				queued = actions.ToArray();
				actions.Clear();
			}
			isUpdate = true;
			try
			{
				CommandHandler[] handlers = new CommandHandler[]
				{
					animateManager, animateManager2, animateManager3, animateManager4, animateManager5, animateManager6,
					animateManager7, animateManager8, animateManager9, animateManager10, animateManager11, animateManagerWork
				};
				foreach (StatusKind action in queued)
				{
					for (int i = 0; i < handlers.Length; i++)
					{
						CommandHandler handler = handlers[(i + currentPriority - 1) % handlers.Length];
						if (handler != null)
						{
							handler(action);
						}
					}
				}
			}
			finally
			{
				isUpdate = false;
				needUnLock = 0;
			}
		}

		/// <summary>
		/// Queues an action for the next tick
		/// </summary>
		internal void Add(StatusKind action)
		{
			lock (actions)
			{
				actions.Add(action);
			}
		}
	}
}
