/*
 * Holds one name and two string arrays for the settings converters, with a getter and a private
 * setter paired under each of posi001, posi002 and posi003 (1 reads, 2 writes).
 * AddActiveInstruments and AddRelatedInstruments append by building new arrays. CreateCopy returns
 * a copy whose arrays are separate from the original's.
 */
using utils.settings;

namespace Trading
{
    [ClassConverter("posi", typeof(PositionSettings2))]
    class PositionSettings2
	{
        /// <summary>
        /// Read and written under posi001 through GetAccount and SetAccount.
        /// </summary>
        private string lastName;
        private string[] names;
        private string[] values;

        /// <summary>
        /// Used by CreateCopy; the public parameterless constructor leaves all three fields null.
        /// </summary>
        internal PositionSettings2(string lastName)
		{
			this.lastName = lastName;
		}

        public PositionSettings2()
        {
        }


        [XmlValueCoverter("posi001", typeof(string), 1)]
        public string GetAccount()
        {
            return lastName;
        }
        [XmlValueCoverter("posi001", typeof(string), 2)]
        private void SetAccount(string value)
        {
            lastName = value;
        }
        [ArrayConverter("posi002", typeof(string), 1)]
        public string[] GetActiveInstruments()
        {
            return names;
        }
        [ArrayConverter("posi002", typeof(string), 2)]
        private void SetActiveInstruments(string[] value)
        {
            names = value;
        }
        [ArrayConverter("posi003", typeof(string), 1)]
        public string[] GetRelatedInstruments()
        {
            return values;
        }
        [ArrayConverter("posi003", typeof(string), 2)]
        private void SetRelatedInstruments(string[] value)
        {
            values = value;
        }
        public void AddActiveInstruments(string[] instruments)
        {
            names = Join(names, instruments);
        }
        public void AddRelatedInstruments(string[] instruments)
        {
            values = Join(values, instruments);
        }
        private static string[] Join(string[] first, string[] second)
        {
            // With no existing array, the result is a clone of second rather than second itself,
            // so later changes to the caller's array don't leak in.
            if (first == null)
            {
                return (string[])second.Clone();
            }
            // Otherwise a new array holds first then second; for example, {a} joined with {b, c}
            // gives {a, b, c}.
            string[] result = new string[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }
        public PositionSettings2 CreateCopy()
        {
            PositionSettings2 copy = new PositionSettings2(lastName);
            // The arrays are cloned so appends on either object leave the other unchanged; the
            // strings inside are shared, which is harmless because strings are immutable.
            copy.names = names != null ? (string[])names.Clone() : null;
            copy.values = values != null ? (string[])values.Clone() : null;
            return copy;
        }
    }
}
