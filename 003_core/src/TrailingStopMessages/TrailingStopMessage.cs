/*
 * Carries a trailing-stop message text, optionally with a threshold value. The hasThreshold flag
 * records which constructor built the message, and Code reports the trailing-stop message code.
 */
using core.messages;

namespace TrailingStopMessages {
    internal class TrailingStopMessage : Message {
        internal readonly string messageText;
        internal readonly double thresholdValue;
        internal readonly bool hasThreshold = true;

        internal TrailingStopMessage(string messageText, double thresholdValue) {
            this.hasThreshold = true;
            this.messageText = messageText;
            this.thresholdValue = thresholdValue;
        }

        /// <summary>
        /// Leaves thresholdValue at its default of 0, so readers need hasThreshold to tell it apart
        /// from a real zero threshold.
        /// </summary>
        internal TrailingStopMessage(string messageText) {
            this.hasThreshold = false;
            this.messageText = messageText;
        }

        public override int Code {
            get { return CODE_TRAILING_STOP_MESSAGE; }
        }
    }
}
