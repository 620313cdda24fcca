namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// Categories under which messages are logged
    /// </summary>
    public enum LogCat
    {
        CSIInstaller
    }

    /// <summary>
    /// Logger handed in by the caller
    /// </summary>
    public interface ILogger
    {
        void LogError(string message, LogCat category);
    }

    /// <summary>
    /// Dependency injection container handed in by the caller; resolves an object by its registered name
    /// </summary>
    public interface IDIContainer
    {
        T Resolve<T>(string name);
    }
}
