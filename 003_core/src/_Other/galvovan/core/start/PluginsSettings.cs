namespace App.Collections
{
    class Placeholder
    {
    }
}
