/*
 * Declares read-only project name, Guid identifier and integer version.
 */
namespace Kernel.ProjectInfo
{
    public interface IProjectInfo
    {
        string ProjectName { get; }
        System.Guid ProjectID { get;}
        int ProjectVersion { get; }
    }
}
