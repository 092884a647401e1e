namespace utils
{
    public delegate void ProcessEventDelegate(object message);
}
