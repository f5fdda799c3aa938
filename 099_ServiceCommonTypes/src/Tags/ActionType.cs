namespace ServiceCommonTypes.Tags
{
    /// <summary>
    /// What happened to the tags named in a state sent to the clients (StateInfoWithTypeServer.Action):
    /// 0 the tags changed, 1 the tags were deleted (clients drop their subscriptions),
    /// 2 a dynamic vector is being cleared (clients drop the subscriptions of its members).
    /// </summary>
    public enum ActionType
    {
        Change = 0,
        Delete = 1,
        StartClearDynamicVector = 2
    }
}
