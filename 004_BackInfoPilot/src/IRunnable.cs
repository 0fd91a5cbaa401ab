/// <summary>
/// Contract for types exposing one parameterless Run method returning nothing.
/// </summary>
internal interface IRunnable
{
    void Run();
}
