namespace Kernel.Helpers
{
    // The condition status codes the rule-based system's condition expressions return from GetStatus
    // (IConditionExpression): 5 complete, 3 invalid. Used as Constants.OK / Constants.ERROR by
    // TagAlarmedConditionExpression (098), declared nowhere else.
    public static partial class Constants
    {
        public const int OK = 5;
        public const int ERROR = 3;
    }
}
