/*
 * Gives a settings converter six localized labels and the rate type numbers that go with them.
 */
namespace interfaces.settings
{
    public class RateTypeConverter :controls.settings.VariantTypeConverter
    {
        /// <summary>
        /// Builds a new array on every read, so a caller can change the result without affecting
        /// later reads.
        /// </summary>
        public override string[] Keys
        {
            get
            {
                return new string[] { 
                                      Resource.RtTickDone,
                                      Resource.RtTransTickDone, 
                                      Resource.RtTransTickFromone,
                                      Resource.RtTransDone, 
                                      Resource.RtTransTickWID, 
                                      Resource.RtWebDone
                                      };
            }
        }

        public override object[] Values
        {
            get
            {
                // Each enum member is cast to int, so the values come back as boxed integers,
                // listed in the same order as Keys.
                return new object[] { (int)RateType.RateTickDone, 
                                          (int)RateType.RateTransTickDone, 
                                          (int)RateType.RateTransTickFromOne,
                                          (int)RateType.RateTransDone, 
                                          (int)RateType.RateTransEarlyTickDone, 
                                          (int)RateType.RateWebDone 
                                        };
            }
        }
    }
}
