/*
 * Event arguments naming an instrument to subscribe to and an integer of requested services; the
 * instrument is fixed at construction while services can be changed later, and no callback is
 * passed to the base.
 */
using core.data;
using interfaces;

namespace core.interfaces
{
    public class SubscribeArgs : ParamEventArgs
    {
        private readonly Instrument instrument;
        private int services;

        public SubscribeArgs(Instrument instrument, int services)
            : base(null)
        {
            this.instrument = instrument;
            this.services = services;
        }

        public Instrument Instrument
        {
            get => instrument;
        }

        public int Services
        {
            get => services;
            set => services = value;
        }
    }
}
