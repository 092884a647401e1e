using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using guicore.controls.element;
using interfaces;
using utils;

namespace App.Layout
{
	/// <summary>
	/// Контроллер дополнительных задач. Пример - обновление итогов.
	/// </summary>
	internal partial class AutoRefresher : System.IDisposable
	{
		/// <summary>
		/// Запущен ли метод обработки очереди.
		/// </summary>
		bool isUpdate;
		/// <summary>
		/// Очередь действий.
		/// </summary>
		List<StatusKind> actions = new List<StatusKind>();
		/// <summary>
		/// Порядок выполнения.
		/// </summary>
		int currentPriority = 1;
		/// <summary>
		/// Таймер обработки.
		/// </summary>
		System.Windows.Forms.Timer worker;
		int needUnLock;
		CommandHandler animateManager;
		CommandHandler animateManager2;

		CommandHandler animateManager3;

		CommandHandler animateManager4;
		CommandHandler animateManagerWork;

		CommandHandler animateManager5;

		CommandHandler animateManager7;

		CommandHandler animateManager6;

		CommandHandler animateManager8;

		CommandHandler animateManager9;

		CommandHandler animateManager10;

		CommandHandler animateManager11;

		///<summary>
		///конструтор
		///</summary>
		internal AutoRefresher()
		{
			worker = new System.Windows.Forms.Timer();
			worker.Tick += new EventHandler(reload);
			worker.Interval = 100;
			worker.Enabled = true;
		}

		/// <summary>
		/// Освобождение ресурсов.
		/// </summary>
		public void Dispose()
		{
			worker.Enabled = false;
			worker.Stop();
			worker.Dispose();
		}
	}
}
