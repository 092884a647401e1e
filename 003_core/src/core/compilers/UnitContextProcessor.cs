namespace core.compilers
{
    /// <summary>
    /// Gives a script the names other units declare (the language's own series, constants and functions, or
    /// scripts compiled before): the first unit that declares a name resolves it.
    /// </summary>
    public class UnitContextProcessor : IContextProcessor
    {
        private Unit[] units;

        public UnitContextProcessor(params Unit[] units)
        {
            this.units = units;
        }

        public Descriptor Resolve(string name)
        {
            foreach (Unit unit in units)
            {
                Descriptor descriptor = unit.Find(name);
                if (descriptor != null)
                    return descriptor;
            }
            return null;
        }
    }
}
