/*
 * Tracks the progress of loading history for one symbol and period, and holds the loading thread
 * so that the load can be cancelled. The loader writes the total and loaded byte counts, and
 * readers compute speed, finish estimates and percentage from those counts and the creation time.
 * Progress counters and derived values are read and written under a lock on the instance, so each
 * reading sees one consistent pair of counts. StopCancel detaches the thread, after which
 * CancelLoad no longer aborts anything.
 */
using System;
using System.Threading;

namespace interfaces
{
    /// <summary>
    /// Информация о загрузке истории
    /// </summary>
    public class LoadProgressInfo : ILoadProgressInfo
    {
        /// <summary>
        /// The start time is taken at construction, so every speed and estimate below is measured
        /// from the moment this object is created.
        /// </summary>
        public LoadProgressInfo(string symbol, int period, Thread loadThread)
        {
            this.symbol = symbol;
            this.period = period;
            this.loadThread = loadThread;
            this.startTime = DateTime.Now;
        }

        /// <summary>
        /// Отмена закрузки
        /// </summary>
        public void CancelLoad()
        {
            // Shares its lock with StopCancel, so the thread cannot be aborted while it is being
            // detached, or after it has been detached.
            lock (this)
            {
                if (loadThread != null)
                    loadThread.Abort();
            }
        }

        /// <summary>
        /// Остановка вычисления 
        /// прогресса и возможности отмены
        /// </summary>
        public void StopCancel()
        {
            lock (this)
            {
                // After this point CancelLoad does nothing, because it skips a null thread.
                loadThread = null;
            }
        }


        /// <summary>
        /// Null means there is no thread to abort, either because none was given or because
        /// StopCancel has run.
        /// </summary>
        private Thread loadThread = null;

        /// <summary>
        /// Название, инструмента
        /// </summary>
        private string symbol;
        public string Symbol
        {
            get { return symbol; }
        }

        /// <summary>
        /// Период
        /// </summary>
        private int period;
        public int Period
        {
            get { return period; }
        }

        /// <summary>
        /// Общее значение
        /// Обьем информации, необходимой для загрузки
        /// </summary>
        int totalBytesToLoad = 0;
        public int TotalBytesToLoad
        {
            get { lock(this) return totalBytesToLoad; }
            set { lock (this) totalBytesToLoad = value; }
        }

        /// <summary>
        /// Загружено
        /// </summary>
        int bytesLoaded = 0;
        public int BytesLoaded
        {
            get { lock (this) return bytesLoaded; }
            set { lock (this) bytesLoaded = value; }
        }

        /// <summary>
        /// Начало загрузок
        /// </summary>
        DateTime startTime = new DateTime();
        public DateTime StartTime
        {
            get { lock (this) return startTime; }
        }

        /// <summary>
        /// Скорости загрузки данных
        /// </summary>
        public int LoadSpeed
        {
            get
            {
                lock (this)
                {
                    TimeSpan loadTime = DateTime.Now - startTime;
                    // Truncated to whole seconds, so for the first second the speed is reported as
                    // 0. For example, 2.9 seconds becomes 2.
                    int totalSecond = (int)loadTime.TotalSeconds;
                    // Integer bytes per second: 5000 bytes after 2 seconds gives 2500.
                    int loadSpeed = totalSecond > 0 ? bytesLoaded / totalSecond : 0;
                    return loadSpeed;
                }
            }
        }

        /// <summary>
        /// Предпологаемое окончание загрузки
        /// </summary>
        public DateTime EstimatedFinishTime
        {
            get
            {
                lock (this)
                {
                    TimeSpan loadTime = DateTime.Now - startTime;
                    int totalSecond = (int)loadTime.TotalSeconds;
                    if (totalSecond > 0)
                    {
                        int speed = bytesLoaded / totalSecond;
                        // A speed of 0 (fewer bytes than elapsed seconds) would make the division
                        // below fail, so the current time is returned instead.
                        if (speed > 0)
                        {
                            // With 10000 bytes in total, 5000 loaded and a speed of 2500, this
                            // gives 2 seconds, and the estimate is now plus 2 seconds.
                            int remainingSeconds = (totalBytesToLoad - bytesLoaded) / speed;
                            return DateTime.Now.AddSeconds(remainingSeconds);
                        }
                        return DateTime.Now;
                    }
                    return DateTime.Now;
                }
            }
        }


        /// <summary>
        /// Предпологаемое время загрузки
        /// </summary>
        public TimeSpan EstimatedLoadTime
        {
            get
            {
                lock (this)
                {
                    // Repeats the EstimatedFinishTime calculation, but returns the remaining
                    // duration instead of a point in time, with zero for the same early or slow
                    // cases.
                    TimeSpan loadTime = DateTime.Now - startTime;
                    int totalSecond = (int)loadTime.TotalSeconds;
                    if (totalSecond > 0)
                    {
                        int speed = bytesLoaded / totalSecond;
                        if (speed > 0)
                        {
                            int remainingSeconds = (totalBytesToLoad - bytesLoaded) / speed;
                            return new TimeSpan(0, 0, remainingSeconds);
                        }
                        return new TimeSpan(0);
                    }

                    return new TimeSpan(0);
                }
            }
        }
        /// <summary>
        /// Время с момента начала загрузки
        /// </summary>
        public TimeSpan LoadingTime
        {
            get
            {
                lock (this)
                {
                    // Unlike LoadSpeed, this is not rounded to whole seconds.
                    return DateTime.Now - startTime;
                }
            }
        }
        /// <summary>
        /// Процент загруженной информации
        /// </summary>
        public double PercentLoaded
        {
            get
            {
                lock (this)
                {
                    // Returns 0 until the first bytes arrive. After that, 2500 of 10000 bytes
                    // gives 25.0, computed in double so fractions are kept.
                    if (bytesLoaded != 0)
                    {
                        return ((double)bytesLoaded / totalBytesToLoad) * 100;
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// Стадия(тип) загрузки
        /// </summary>
        private string operation;
        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }

      
    }
}
