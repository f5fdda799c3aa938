/*
 * Bundles document and object names, a user and password, message and comment text, two action
 * strings, a boolean and a page identifier as plain properties over private fields with no
 * validation.
 */
namespace WebAppServerApi.Models;

public class ValidateEsignModel
{
    string DocNameDoc;

    public string DocName
    {
        get { return DocNameDoc; }
        set { DocNameDoc = value; }
    }

    string ObjNameObj;

    public string ObjName
    {
        get { return ObjNameObj; }
        set { ObjNameObj = value; }
    }

    string UserUser;

    public string User
    {
        get { return UserUser; }
        set { UserUser = value; }
    }

    string PasswordPassword;

    /// <summary>
    /// Stored and returned as an ordinary string with no transformation, like every other property
    /// here.
    /// </summary>
    public string Password
    {
        get { return PasswordPassword; }
        set { PasswordPassword = value; }
    }

    string MessageMessage;

    public string Message
    {
        get { return MessageMessage; }
        set { MessageMessage = value; }
    }

    string CommentComment;

    public string Comment
    {
        get { return CommentComment; }
        set { CommentComment = value; }
    }

    string ActionTrueActionTrue;

    /// <summary>
    /// ActionTrue and ActionFalse are independent strings; nothing here chooses between them based
    /// on CanESign.
    /// </summary>
    public string ActionTrue
    {
        get { return ActionTrueActionTrue; }
        set { ActionTrueActionTrue = value; }
    }

    string ActionFalseActionFalse;

    public string ActionFalse
    {
        get { return ActionFalseActionFalse; }
        set { ActionFalseActionFalse = value; }
    }

    bool CanESignCanESign;

    /// <summary>
    /// Defaults to false until assigned.
    /// </summary>
    public bool CanESign
    {
        get { return CanESignCanESign; }
        set { CanESignCanESign = value; }
    }

    string PageGuidPageGuid;

    public string PageGuid
    {
        get { return PageGuidPageGuid; }
        set { PageGuidPageGuid = value; }
    }
}
