using System;
using System.Collections.Generic;
using interfaces;
using core.utils;
using App.Collections;
using T = System.Double;

using System.Drawing;
using utils.settings;

namespace core.components
{
    /// <summary>
    /// Абстрактный класс, который упрощает создание и использование индикаторов.
    /// </summary>
    public abstract class AbstractIndicator : IDataCacheAccessProvider, ISettable
    {
        #region Fields
        private string signature;
        private IDataCacheAccessControl dataCacheAccessControl;
        private SeriesObject[] sourceSeries;
        private EventHandler nextBar;
        private EventHandler newSeriesData;
        private EventHandler loadingStart;
        private EventHandler loadingAccomplished;
        private List<IDataCacheAccessProvider> childs;
        private ILongArray barOpenTimes;
        private ILongArray barCloseTimes;
        private List<IDoubleArray> data;
        private IDoubleArray maxData;
        private IDoubleArray minData;
        private int period;
        private bool dataReady;
        private object tag;
        #endregion

        #region Properties

        /// <summary>
        /// Возвращает название индикатора.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Возвращает описание индикатора.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Проверяет пригодность объекта к использованию в индикаторе.
        /// </summary>
        /// <param name="settings">Проверяемый объект.</param>
        /// <returns>В случае успешного прохождения проверки возвращает true.</returns>
        public abstract bool CheckSettings(ICloneable settings);

        /// <summary>
        /// Возвращает или устанавливает специфические параметры индикатора.
        /// </summary>
        public abstract ICloneable Settings { get; set; }

        /// <summary>
        /// Период основного временного ряда.
        /// Для индикатора данное значение равно Period.
        /// </summary>
        public int BasePeriod
        {
            get { return period; }
        }

        /// <summary>
        /// Возвращает тип данных индикатора.
        /// </summary>
        public virtual global::interfaces.DataType DataType
        {
            get { return global::interfaces.DataType.Data; }
        }

        /// <summary>
        /// Признак включения индикатора. Всегда возвращает false.
        /// </summary>
        public virtual bool Enabled
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Выставляет свойство <c>Signature</c>. Длина более 10 усекается до 
        /// десяти символов с начала строки.
        /// </summary>
        public string Signature
        {
            get { return signature; }
            set
            {
                if (value != null && value.Length > 10)
                    value = value.Substring(0, 10);
                signature = value;
            }
        }

        /// <summary>
        /// Возвращает строку для использования в имени и описании индикатора, 
        /// составленную на основании <c>Signature</c>.
        /// </summary>
        protected string GetSignature()
        {
            if (!String.IsNullOrEmpty(signature))
                return "[" + signature + "]";
            return "";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Конструктор с указанием количества серий индикатора и 
        /// обязательной инициализацией поля DataCacheAccessControl.
        /// </summary>
        /// <param name="seriesCount">Количество серий данного индикатор.</param>
        /// <param name="dataCacheAccessControl">Контроллер доступа к кешу данных с 
        /// асинхронными возможностями.</param>
        protected AbstractIndicator(int seriesCount, IDataCacheAccessControl dataCacheAccessControl) :
            this(seriesCount, 1, dataCacheAccessControl)
        {
        }

        /// <summary>
        /// Конструктор с указанием количества серий индикатора и 
        /// обязательной инициализацией поля DataCacheAccessControl.
        /// </summary>
        /// <param name="seriesCount">Количество серий данного индикатор.</param>
        /// <param name="seriesSourceCount">Количество входных данных.</param>
        /// <param name="dataCacheAccessControl">Контроллер доступа к кешу данных 
        /// с асинхронными возможностями.</param>
        protected AbstractIndicator(int seriesCount, int seriesSourceCount, IDataCacheAccessControl dataCacheAccessControl)
        {
            sourceSeries = new SeriesObject[seriesSourceCount];
            
            for (int i = 0; i < seriesSourceCount; i++)
                sourceSeries[i] = new SeriesObject(null, 1, dataCacheAccessControl,this);

            data = new List<IDoubleArray>();
            for (int i = 0; i < seriesCount; i++)
                data.Add((IDoubleArray)Helper.CreateArray(typeof(System.Double), 300000, false));

            barOpenTimes = (ILongArray)Helper.CreateArray(typeof(System.Int64), 300000, false);
            barCloseTimes = (ILongArray)Helper.CreateArray(typeof(System.Int64), 300000, false);

            if (seriesCount == 1)
                maxData = minData = data[0];
            else
            {
                maxData = (IDoubleArray)Helper.CreateArray(typeof(System.Double), 300000, false);
                minData = (IDoubleArray)Helper.CreateArray(typeof(System.Double), 300000, false);
            }

            childs = new List<IDataCacheAccessProvider>();

            this.dataCacheAccessControl = dataCacheAccessControl;
        }

        /// <summary>
        /// Добавляет серию данных индикатора. При появлении второй серии
        /// создаются отдельные массивы минимумов и максимумов.
        /// </summary>
        /// <param name="dataArray">Массив значений добавляемой серии.</param>
        protected virtual void AddSeries(IDoubleArray dataArray)
        {
            if (data.Count == 0)
            {
                data.Add(dataArray);

                maxData = data[0];
                minData = data[0];

                return;
            }

            if (data.Count == 1)
            {
                data.Add(dataArray);

                maxData = (IDoubleArray)Helper.CreateArray(typeof(System.Double), 300000, false);
                minData = (IDoubleArray)Helper.CreateArray(typeof(System.Double), 300000, false);

                return;
            }

            data.Add(dataArray);
        }
        
        protected virtual global::interfaces.IDataCacheAccessProvider CheckDataProvider(IDataCacheAccessProvider sender, 
            string methodName)
        {
            for (int i = 0; i < SourceSeries.Length; i++)
            {
                global::interfaces.IDataCacheAccessProvider dataProvider = SourceSeries[i].DataProvider;

                if (dataProvider == sender)
                    return dataProvider;
            }

            String exceptionDescr = String.Format("lta003", Name, methodName);
            throw new Exception(exceptionDescr);
        }

		/// <summary>
		/// Свойсто возвращает контроллер данных
		/// </summary>
		public IDataCacheAccessControl AccessControl
		{
			get { return this.dataCacheAccessControl; }
		}

        public virtual void SetDataProviderRaw(int index, SeriesObject newSeries)
        {
            if (newSeries != null)
            {
                sourceSeries[index].DataProvider = newSeries.DataProvider;
                sourceSeries[index].setSeriesIndex(newSeries.getSeriesIndex());
            }
            else
            {
                sourceSeries[index].DataProvider = null;
            }
        }

        /// <summary>
        /// Устанавливает источник данных для входной серии с указанным индексом.
        /// Индикатор отписывается от прежнего источника и подписывается на новый.
        /// Для серии с индексом 0 период индикатора берется из нового источника.
        /// </summary>
        /// <param name="index">Индекс входной серии.</param>
        /// <param name="newSeries">Новая входная серия.</param>
        public virtual void SetDataProvider(int index, SeriesObject newSeries)
        {
            IDataCacheAccessProvider oldDataProvider = sourceSeries[index].DataProvider;
            if (oldDataProvider != null
                && oldDataProvider.ChildIndicators.Contains(this))
                oldDataProvider.ChildIndicators.Remove(this);

            if (newSeries != null)
            {
                sourceSeries[index].DataProvider = newSeries.DataProvider;

                if (newSeries.DataProvider != null
                    && !newSeries.DataProvider.ChildIndicators.Contains(this))
                    newSeries.DataProvider.ChildIndicators.Add(this);

                sourceSeries[index].setSeriesIndex(newSeries.getSeriesIndex());
                sourceSeries[index].AvailableDataProviders = newSeries.AvailableDataProviders;

                if (index == 0 && newSeries.DataProvider != null)
                    Period = newSeries.DataProvider.Period;
            }
            else
            {
                sourceSeries[index].DataProvider = null;
            }
        }

        /// <summary>
        /// Возвращает или задает входные серии индикатора.
        /// </summary>
        public SeriesObject[] SourceSeries
        {
            get { return sourceSeries; }
            set { sourceSeries = value; }
        }


        /// <summary>
        /// Указывает на то, что достроен новый бар временного ряда.
        /// </summary>
        public event EventHandler NextBar
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { nextBar += value; }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { nextBar -= value; }
        }

        /// <summary>
        /// Вызывает событие NextBar.
        /// </summary>
        /// <param name="sender">Указывает на вызвавший событие объект.</param>
        public virtual void OnNextBar(IDataCacheAccessProvider sender)
        {
            for (int i = 0; i < data.Count; i++)
                data[i].Add(Double.NaN);

            if (data.Count > 1)
            {
                maxData.Add(Double.NaN);
                minData.Add(Double.NaN);
            }

            int lastIndex = sender.SeriesLength - 1;

            barOpenTimes.Add(sender.GetBarOpenTime(lastIndex));
            barCloseTimes.Add(sender.GetBarCloseTime(lastIndex));

            for (int i = 0; i < childs.Count; i++)
                childs[i].OnNextBar(this);

            if (nextBar != null)
                nextBar(this, EventArgs.Empty);
        }


        /// <summary>
        /// Вызывает событие NewSeriesData
        /// </summary>
        /// <param name="sender">Указывает на вызвавший событие объект.</param>
        /// <param name="timePoint">Указывает точку начала данных.</param>
        public virtual void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            for (int i = 0; i < childs.Count; i++)
                childs[i].OnNewSeriesData(this, timePoint);

            if (newSeriesData != null)
                newSeriesData(this, EventArgs.Empty);
        }

        /// <summary>
        /// Указывает на то, что получены все бары из источника данных.
        /// </summary>
        public event EventHandler NewSeriesData
        {
            [System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { newSeriesData += value; }
            [System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { newSeriesData -= value; }
        }

        /// <summary>
        /// Вызывает событие LoadingStart.
        /// </summary>
        /// <param name="sender">Указывает на вызвавший событие объект.</param>
        public virtual void OnLoadingStart(IDataCacheAccessProvider sender)
        {
            dataReady = false;
            for (int i = 0; i < childs.Count; i++)
                childs[i].OnLoadingStart(this);

            if (loadingStart != null)
                loadingStart(this, EventArgs.Empty);
        }

        /// <summary>
        /// Указывает на начало загрузки исторических данных.
        /// </summary>
        public event EventHandler LoadingStart
        {
            [System.Runtime.CompilerServices.MethodImpl(
                       System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { loadingStart += value; }
            [System.Runtime.CompilerServices.MethodImpl(
                       System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { loadingStart -= value; }
        }

        private void SynchronizerCallback(object state)
        {
            RecalcArgs args = (RecalcArgs)state;
            try
            {
                args.DataProvider.OnLoadingAccomplished(this);
            }
            finally
            {
                args.Complete.Set();
            }
        }

        /// <summary>
        /// Вызывает событие LoadingAccomplished.
        /// </summary>
        /// <param name="sender">Указывает на вызвавший событие объект.</param>
        public virtual void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            List<RecalcArgs> asyncResults = new List<RecalcArgs>();
            for (int i = 1; i < childs.Count; i++)
            {
                RecalcArgs args = new RecalcArgs(childs[i]);
                asyncResults.Add(args);
                global::utils.SeparateThread.QueueUserWorkItem(SynchronizerCallback, args);
            }
            if (childs.Count > 0)
                childs[0].OnLoadingAccomplished(this);
            foreach (RecalcArgs args in asyncResults)
                args.Complete.WaitOne();
            dataReady = data[0].Count != 0;

            if (loadingAccomplished != null)
                loadingAccomplished(this, EventArgs.Empty);
        }

        /// <summary>
        /// Указывает на корректное завершение загрузки
        /// всех исторических данных с источника, 
        /// или на расчет данных из доступных данных.
        /// </summary>
        public event EventHandler LoadingAccomplished
        {
            [System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { loadingAccomplished += value; }
            [System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { loadingAccomplished -= value; }
        }

        /// <summary>
        /// Список дочерних объектов, подписанных на данный объект.
        /// </summary>
        public List<IDataCacheAccessProvider> ChildIndicators
        {
            get { return childs; }
        }

        /// <summary>
        /// Выполняет сравнение данного объекта с объектом <c>obj</c>.
        /// </summary>
        /// <param name="obj">Объект с которым происходит сравнение.</param>
        /// <returns>Всегда возвращает 0.</returns>
        public virtual int CompareTo(object obj)
        {
            return 0;
        }

        /// <summary>
        /// Возвращает время открытия бара с указанным индексом на графике.
        /// </summary>
        /// <param name="index">Индекс бара на графике.</param>
        /// <returns>Время открытия бара с указанным индексом на графике.</returns>
        public virtual long GetBarOpenTime(int index)
        {
            return barOpenTimes[index];
        }

        /// <summary>
        /// Возвращает время закрытия бара с указанным индексом на графике.
        /// </summary>
        /// <param name="index">Индекс бара на графике.</param>
        /// <returns>Время закрытия бара с указанным индексом на графике.</returns>
        public virtual long GetBarCloseTime(int index)
        {
            return barCloseTimes[index];
        }

        /// <summary>
        /// Вызывает пересчёт индикатора.
        /// </summary>
        public virtual void Recalculate()
        {
            IDataCacheAccessProvider sourceObj = SourceSeries[0].DataProvider;
            if (sourceObj != null)
            {
                OnLoadingStart(SourceSeries[0].DataProvider);
                OnLoadingAccomplished(SourceSeries[0].DataProvider);
            }
        }

        protected void SetData(int index, int seriesIndex, T value)
        {
            data[seriesIndex][index] = value;

            if (data.Count > 1)
            {
                maxData[index] = PlaceholderType.GetMax(value, maxData[index]);
                minData[index] = PlaceholderType.GetMin(value, minData[index]);
            }
        }

        protected void SetData(int index, T value)
        {
            data[0][index] = value;
        }

        protected virtual void SetSeries(List<T> list, List<long> openTimeLine, List<long> closeTimeLine)
        {
            data[0].Clear();
            data[0].AddRange(list);

            barOpenTimes.Clear();
            barOpenTimes.AddRange(openTimeLine);

            barCloseTimes.Clear();
            barCloseTimes.AddRange(closeTimeLine);

            maxData.Clear();
            maxData.AddRange(list);

            minData.Clear();
            minData.AddRange(list);
        }

        protected virtual void SetSeries(List<List<T>> list,
         List<long> openTimeLine, List<long> closeTimeLine)
        {
            if (data.Count > 1)
            {
                maxData.Clear();
                minData.Clear();
            }
            foreach (IDoubleArray doubleArray in data)
                doubleArray.Clear();

            int count = list[0].Count;
            for (int i = 0; i < count; i++)
            {
                T min = T.NaN;
                T max = T.NaN;
                for (int j = 0; j < data.Count; j++)
                {
                    T value = j < list.Count ? list[j][i] : data[j][i];
                    min = PlaceholderType.GetMin(min, value);
                    max = PlaceholderType.GetMax(max, value);
                    data[j].Add(value);
                }
                if (data.Count > 1)
                {
                    maxData.Add(max);
                    minData.Add(min);
                }
            }

            foreach (IDoubleArray doubleArray in data)
                doubleArray.Count = list[0].Count;

            barOpenTimes.Clear();
            barOpenTimes.AddRange(openTimeLine);
            barCloseTimes.Clear();
            barCloseTimes.AddRange(closeTimeLine);
        }

        #region IDataCacheAccesProvider Members

        /// <summary>
        /// Возвращает значение серии для бара, содержащего указанное время.
        /// Если бар не найден - возвращает Double.NaN.
        /// </summary>
        /// <param name="dateTime">Время, для которого ищется бар.</param>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Значение серии.</returns>
        public virtual T GetSeriesValue(System.DateTime dateTime, int indexSeries)
        {
            int i = -1;

            if (period == 0)
                i = Helper.FindBarIntervalTick(this, dateTime.Ticks, false, false);
            else
                i = Helper.FindBarInterval(this, dateTime.Ticks, false, false);

            if (i != -1)
                return data[indexSeries][i];
            return T.NaN;
        }

        /// <summary>
        /// Возвращает значение серии с указанным индексом. Если индекс вне диапазона - возвращает Double.NaN
        /// </summary>
        /// <param name="indexDateTime">Индекс бара.</param>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Значение серии.</returns>
        public virtual T GetSeriesValue(int indexDateTime, int indexSeries)
        {
            if (indexSeries >= 0 && indexSeries < data.Count)
            {
                IDoubleArray doubleArray = data[indexSeries];
                if (indexDateTime >= 0 && indexDateTime < doubleArray.Count)
                    return doubleArray[indexDateTime];
            }
            return T.NaN;
        }

        /// <summary>
        /// Возвращает время открытия бара по его индексу
        /// </summary>
        /// <param name="indexDateTime">Индекс бара.</param>
        /// <returns>Время открытия бара.</returns>
        public virtual DateTime GetSeriesDateTime(int indexDateTime)
        {
            if (indexDateTime >= 0 && indexDateTime < barOpenTimes.Count)
                return new DateTime(barOpenTimes[indexDateTime]);
            return DateTime.MinValue;
        }

        public virtual int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
        {
            int i = -1;

            if (period == 0)
                i = Helper.FindBarIntervalTick(this, dateTime.Ticks, true, alignLeft);
            else
                i = Helper.FindBarInterval(this, dateTime.Ticks, true, alignLeft);

            if (i != -1)
            {
                dateTime = new DateTime(barOpenTimes[i]);
                return i;
            }

            dateTime = DateTime.MinValue;
            return -1;
        }

        public virtual void GetMinMax(out T min, out T max, int from, int count)
        {
            Helper.GetMinMax(minData, maxData, out min, out max, from, count);
        }

        public virtual void GetMinMax(out T min, out T max, out T maxVolume, int from, int count)
        {
            maxVolume = 0;
            GetMinMax(out min, out max, from, count);
        }

        public virtual void GetMinMax(out T min, out T max, int from, int count, int indexSeries)
        {
            Helper.GetMinMax(data[indexSeries], out min, out max, from, count);
        }

        public virtual int SeriesLength
        {
            get { return maxData.Count; }
        }

        /// <summary>
        /// Количество баров серии.
        /// </summary>
        public int RealSeriesLength
        {
            get { return maxData.Count; }
        }

        public virtual int SeriesCount
        {
            get { return data.Count; }
        }

        public object AccessSync
        {
            get { return this; }
        }

        public void SynchronizeSource()
        {
        }

        /// <summary>
        /// Возвращает описание указанной серии.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Описание указанной серии.</returns>
        public virtual string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
                return "lta004";
            return "";
        }

        /// <summary>
        /// Возвращает имя указанной серии.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Имя серии.</returns>
        public virtual string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
                return "lta004";
            return "";
        }

        /// <summary>
        /// Возвращает краткое имя указанной серии.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Краткое имя указанной серии.</returns>
        public virtual string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
                return "lta004";
            return "";
        }

        /// <summary>
        /// Возвращает стиль указанной серии для рисования.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Стиль указанной серии для рисования.</returns>
        public virtual int GetSeriesStyle(int indexSeries)
        {
            return 0;
        }

        /// <summary>
        /// Возвращает цвет указанной серии.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <returns>Цвет указанной серии.</returns>
        public virtual System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            return System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Возвращает признак того, что следует разместить данный
        /// индикатор в новом окне.
        /// </summary>
        public virtual bool PlaceInNewWindow
        {
            get { return false; }
        }

        /// <summary>
        /// Период временного ряда. Установленное значение
        /// передается дочерним индикаторам.
        /// </summary>
        public virtual int Period
        {
            get { return period; }
            protected set
            {
                period = value;
                for (int i = 0; i < childs.Count; i++)
                    if (childs[i] is AbstractIndicator)
                        ((AbstractIndicator)childs[i]).Period = value;
            }
        }

        /// <summary>
        /// Возвращает null. Инструмент не определён.
        /// </summary>
        public core.data.Instrument Instrument { get { return null; } }

        /// <summary>
        /// Форматирует значение для отображения.
        /// </summary>
        /// <param name="price">Цена для которой осуществляется форматирование.</param>
        /// <returns>Строковое представление цены, пригодное для отображения.</returns>
        public string FormatValue(T price)
        {
            return global::utils.Utils.KolxozFormatValue(price);
        }

        /// <summary>
        /// Возвращает минимальное изменение значения.
        /// </summary>
        public double DeltaValue
        {
            get
            {
                return 0.000001;
            }
        }

        /// <summary>
        /// Конверсия времени, полученного в UTC от сервера,
        /// в пользовательское время с учетом смещения таймзоны.
        /// </summary>
        /// <param name="dt">Время UTC.</param>
        /// <returns>Конвертированное время.</returns>
        public DateTime ToUserTime(DateTime dt)
        {
            return sourceSeries[0].DataProvider.ToUserTime(dt);
        }

        /// <summary>
        /// Конверсия времени, введенного пользователем в UTC-время,
        /// используемое во внутренних служебных функциях.
        /// </summary>
        /// <param name="dt">Время пользователя.</param>
        /// <returns>Конвертированное время.</returns>
        public DateTime ToCoreTime(DateTime dt)
        {
            return sourceSeries[0].DataProvider.ToCoreTime(dt);
        }

        /// <summary>
        /// Возвращает таймзону источника данных
        /// </summary>
        public TimeZone TimeZone
        {
            get { return sourceSeries[0].DataProvider.TimeZone; }
        }

        /// <summary>
        /// Возвращает, прошли ли данные загрузку.
        /// </summary>
        public bool DataReady
        {
            get { return dataReady; }
        }

        /// <summary>
        /// Для индикатора загрузка данных не выполняется.
        /// </summary>
        /// <param name="startTime">Дата и время начала загружаемого интервала.</param>
        /// <param name="loadTimePeriod">Временной период для загружаемой истории.</param>
        /// <param name="forceDownload">Признак принудительной загрузки.</param>
        /// <param name="loadingAccomplished">Метод, который вызывается по завершении операции</param>
        public void LoadData(DateTime startTime, TimeSpan loadTimePeriod,
            bool forceDownload, EventHandler loadingAccomplished)
        {
            // nothig to do
        }

        /// <summary>
        /// Для индикатора загрузка данных не выполняется.
        /// </summary>
        /// <param name="startTime">Дата и время начала загружаемого интервала.</param>
        /// <param name="count">Количество загружаемых баров периодических данных.</param>
        /// <param name="forceDownload">Признак принудительной загрузки.</param>
        /// <param name="loadingAccomplished">Метод, который вызывается
        /// по завершении операции</param>
        public void LoadData(DateTime startTime, int count, bool forceDownload,
            EventHandler loadingAccomplished)
        {
            // nothing to do
        }

        /// <summary>
        /// Для индикатора отмена загрузки не выполняется.
        /// </summary>
        public void CancelLoadData()
        {
            // nothing to do
        }

        /// <summary>
        /// Возвращает процент выполнения загрузки данных.
        /// Для индикатора всегда возвращает 0.
        /// </summary>
        /// <returns>Процент выполнения операции.</returns>
        public double GetLoadingDataPercent()
        {
            return 0;
        }

        public virtual T GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            if (indexSeries >= 0 && indexSeries < data.Count)
                return data[indexSeries].GetLastSeriesValue(out indexDateTime);

            indexDateTime = -1;
            return Double.NaN;
        }

        public virtual int GetSeriesWidth(int indexSeries)
        {
            return 1;
        }

        public virtual String GetSeriesHintTip(DateTime dateTime, int indexSeries)
        {
            return null;
        }

        public virtual Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            return Color.Empty;
        }

        public virtual bool UseColoredNodes
        {
            get { return false; }
        }

        public virtual object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
           List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
           int barsCount, bool reversed)
        {
            throw new Exception("lta004");
        }

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
           List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
           TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("lta004");
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
           List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
           int barsCount, bool reversed)
        {
            throw new Exception("lta004");
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
           List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
           TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("lta004");
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
            TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("lta004");
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime,
            int barsCount, bool reversed)
        {
            throw new Exception("lta004");
        }

        public int MaxOffset
        {
            get { throw new Exception("lta004"); }
        }

        public int GetOffset(int seriesIndex)
        {
            throw new Exception("lta004");
        }

        public void SetOffset(int seriesIndex, int value)
        {
            throw new Exception("lta004");
        }

        public double GetMultiplier(int seriesIndex)
        {
            throw new Exception("lta004");
        }

        public void SetMultiplier(int seriesIndex, double value)
        {
            throw new Exception("lta004");
        }

        #endregion
        #endregion

    }
}
