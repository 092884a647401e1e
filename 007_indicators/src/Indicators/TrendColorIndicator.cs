/*
 * Keeps one value series plus a parallel array of per-bar node colours and draws them as coloured
 * nodes in a separate window. When loading completes it rebuilds both from every bar of the
 * provider into local lists and then swaps them in. Each new bar appends a transparent colour so
 * the colour array stays in step with the series, and each new tick recomputes only the last bar.
 * Settings travel as StyleSettings, and the data handlers share the fields under lock(this).
 */
using core.components;
using core.utils;
using interfaces;
using interfaces.settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Indicators {
    internal partial class TrendColorIndicator : AbstractIndicator {
        
        /// <summary>
        /// Copied to and from StyleSettings along with the four colours.
        /// </summary>
        double  maxValue      = 100000;
        Color   firstColor    = Color  .LimeGreen;
        Color   secondColor   = Color  .SaddleBrown;
        Color   thirdColor    = Color  .Blue;
        Color   fourthColor   = Color  .Pink;

        /// <summary>
        /// Indexed by the same bar index as the series, with one colour per bar.
        /// </summary>
        IColorArray     nodeColors;

        internal TrendColorIndicator(IDataCacheAccessControl accessControl):base(1, accessControl){
            nodeColors      =(IColorArray)Helper.CreateArray(typeof(System.Drawing.Color),core.Const.MAX_SERIES_CAPACITY,false);
            
        }

        /// <summary>
        /// Any settings object that is not a StyleSettings is rejected.
        /// </summary>
        public override bool CheckSettings(ICloneable settings) {
            return settings is StyleSettings;
        }
        
        public override ICloneable Settings {
            get {
                // A new StyleSettings is built on every read and filled with the source series
                // clone, the signature, the colours and maxValue.
                StyleSettings    X=new StyleSettings();
                X.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                X.setSignature(      Signature);
                X.nf(firstColor);
                X.ng(secondColor);
                X.nh(thirdColor);
                X.ni(fourthColor);
                X.ne(         maxValue);
                return X;
            }
            set {
                // Values of any other type are ignored without error.
                if(value is StyleSettings X){
                    // The fields are assigned under the same lock the data handlers take, so a
                    // recalculation never sees a partial mix of old and new settings.
                    lock (this) {
                        SetDataProvider(0,X.getDataProviderName());
                        Signature =     X.getSignature();
                        
                        maxValue          =X.ne();
                        firstColor        =X.nf();
                        secondColor       =X.ng();
                        thirdColor        =X.nh();
                        fourthColor       =X.ni();
                    }
                    // Recalculate runs after the lock is released.
                    Recalculate();
                }
            }
        }
       
        public override string    ToString() {
            return TextStore.З()+GetSignature();
        }
        
        public override string   Description{
            get{
                return  TextStore.Ж();
            }
        }
        
        public override string   Name{
            get{
                return TextStore.Е();
            }
        }

        public override int GetSeriesStyle(int indexSeries) {
            return 5;
        }

        public override bool PlaceInNewWindow {
            get {
                return true;
            }
        } 

        public override bool UseColoredNodes {
            get{
                return true;
            }
        }

        public override Color GetSeriesNodeColor(int indexDateTime,int indexSeries) {
            // There is no bounds check, so indexDateTime must be below the number of colours
            // added.
            return nodeColors[indexDateTime];
        }
        
        public override void     OnNextBar(IDataCacheAccessProvider sender){
            // The placeholder is appended before the base call so the colour array already has the
            // new bar's slot. OnNewSeriesData later overwrites it through LastValue.
            nodeColors.Add(Color.Transparent);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) {
            lock (this) {
                IDataCacheAccessProvider  provider=(IDataCacheAccessProvider)CheckDataProvider(sender,TextStore.ReadText2814x30());
            
                var lastIndex=SeriesLength-1;
                // At least two bars are needed because the reference values end at lastIndex - 1.
                // With a single bar (lastIndex 0) nothing is written.
                if (lastIndex > 0) {
                    var value = GetAvVolume(provider,lastIndex,out var secondValue);
                    if (!double.IsNaN(value)) {
                        var spreadAv = SeriesMath.ov(this,0,lastIndex - 1);
                        var  secondAv = SeriesMath.ov(provider,10,lastIndex - 1);
                        SetData(lastIndex,value);
                        // The colour is chosen from two deviations, the new value minus this
                        // series' reference value, and secondValue minus the provider-based
                        // reference value.
                        nodeColors.LastValue = GetColoredNodeColor(value - spreadAv,secondValue - secondAv);
                    }else {
                        SetData(lastIndex,double.NaN);
                        nodeColors.LastValue = Color.Transparent;
                    }
                }
            }
            
            // The base handler runs outside the lock.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
            lock (this) {
                IDataCacheAccessProvider provider=(IDataCacheAccessProvider)CheckDataProvider(sender,TextStore.ReadText2612x42());
                // The length is taken from the sender, while the bar data is read from the checked
                // provider.
                var        length = sender.SeriesLength;
                var            ti = new List<long>(length);
                var          toT = new List<long>(length);
                var  mc_lineData = new List<double>(length);
                // Everything is built into locals and assigned at the end, so the old series and
                // colours stay intact until the rebuild finishes.
                var mc_nodeColors= (IColorArray)Helper.CreateArray(typeof(System.Drawing.Color),core.Const.MAX_SERIES_CAPACITY,false);
                for (var index = 0; index < length; index++) {
                    ti.Add(provider.GetBarOpenTime( index));
                    toT.Add(provider.GetBarCloseTime( index));
                    var temp = GetAvVolume(provider, index, out var temp2);
                    if (!double.IsNaN(temp)) {
                        // At this point mc_lineData holds the bars before index. That matches the
                        // live path, which reads this series up to lastIndex - 1.
                        var  spreadAv      = SeriesMath.ov(mc_lineData,index - 1);
                        var   secondAv     = SeriesMath.ov(provider,10,index - 1);
                        mc_lineData.Add(temp);
                        mc_nodeColors.Add(GetColoredNodeColor( temp - spreadAv,temp2 - secondAv));
                    }
                    else{
                        mc_lineData.Add(double.NaN);
                        mc_nodeColors.Add(Color.Transparent);
                    }
                }
                // The rebuilt values are installed together with each bar's open and close times.
                SetSeries(mc_lineData,ti,toT);
                nodeColors =mc_nodeColors;
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
