using System.ServiceModel;

namespace ServiceCommonTypes.Tags
{
    public delegate void TagChangedCallbackHandler(StateInfoWithTypeServer stateInfo);

    public delegate void ReloadChangedTagsCallbackHandler(string managerPath, string tagName);

    /// <summary>
    /// Callback contract through which a tags server pushes changed tag values and reload requests to its clients.
    /// </summary>
    public interface ITagChangedCallback
    {
        [OperationContract(IsOneWay = true)]
        void UpdateChangedTags(StateInfoWithTypeServer stateInfo);

        [OperationContract(IsOneWay = true)]
        void ReloadChangedTags(string managerPath, string tagName);
    }
}
