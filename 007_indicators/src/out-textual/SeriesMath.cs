namespace Indicators
{
    class SeriesMath
    {
    }
}
