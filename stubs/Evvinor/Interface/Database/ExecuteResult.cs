// Stand-in for the host's database call result.
namespace Evvinor.Interface.Database
{
    public enum ExecuteResult
    {
        NoError,
        Error
    }
}
