using utils.settings;

namespace Trading
{
    [ClassConverter("posi", typeof(PositionSettings2))]
    class PositionSettings2
	{
        private string lastName;
        private string[] names;
        private string[] values;

        internal PositionSettings2(string lastName)
		{
			this.lastName = lastName;
		}

        public PositionSettings2()
        {
        }

    }
}
