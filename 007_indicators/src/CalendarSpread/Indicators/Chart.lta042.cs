namespace Indicators
{
    using controls.settings;
    using interfaces.settings;
    using utils.settings;

    [TabPage("lta001", "lta001"), Settings("lta042", typeof(SimpleSettings)), ClassConverter("lta042", typeof(SimpleSettings))]
    internal class SimpleSettings : SingleSerieSettings
    {
        private int parameter;

        public override object Clone()
        {
            SimpleSettings local1 = new SimpleSettings {
                parameter = this.parameter,
                DataProvider = (base.DataProvider == null) ? null : (base.DataProvider.Clone() as SeriesObject),
                Signature = base.Signature
            };
            return local1;
        }
    }
}
