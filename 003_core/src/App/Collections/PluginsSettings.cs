namespace App.Collections
{
    partial class Placeholder
    {
    }
}
