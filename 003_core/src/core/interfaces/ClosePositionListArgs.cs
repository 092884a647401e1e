/*
 * Event arguments that carry a list of positions to close, a mutual flag, and the callback handled
 * by ParamEventArgs. ClosePositionByInstrumentArgs builds that list from an instrument, taking
 * either every position it holds or only those whose BuySell equals a given operation.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using utils;
using interfaces;
using core.data;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class ClosePositionListArgs : ParamEventArgs
    {
        private List<Position> positions;
        private bool mutual;

        public virtual List<Position> PositionList
        {
            get { return positions; }
        }
        public virtual bool Mutual
        {
            get { return mutual; }
        }
        public ClosePositionListArgs(List<Position> posList, bool mutual, EventHandler callBack)
            : base(callBack)
        {
            this.positions = posList;
            this.mutual = mutual;
        }
    }

    public class ClosePositionByInstrumentArgs : ClosePositionListArgs
    {
        private Instrument instrument;
        private int operation;

        public Instrument Instrument
        {
            get { return instrument; }
        }
        public int Operation
        {
            get { return operation; }
        }
        public ClosePositionByInstrumentArgs(Instrument instrum, int operation, bool mutual, EventHandler callBack)
            : base(new List<Position>(), mutual, callBack)
        {
            instrument = instrum;
            this.operation = operation;
            Position[] posList = instrum.PositionList;
            foreach (Position pos in posList)
                if (pos.BuySell == operation)
                    PositionList.Add(pos);
        }
        public ClosePositionByInstrumentArgs(Instrument instrum, bool mutual, EventHandler callBack)
            : base(new List<Position>(), mutual, callBack)
        {
            // Copies every position and leaves operation at its default of zero.
            instrument = instrum;
            PositionList.AddRange(instrum.PositionList);
        }
        public override string ToString()
        {
            string xStr = operation == Const.VALUE_BUY ? App.Settings.StringTable.DecodeString340() : App.Settings.StringTable.DecodeString339();
            return xStr + App.Settings.StringTable.DecodeString025() + instrument.Name;
        }
    }
}
