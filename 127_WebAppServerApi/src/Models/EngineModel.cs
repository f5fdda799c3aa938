/*
 * Two single-value holders: EngineModel exposes its engineName field through a lowercase engine
 * property, and OutputModel exposes its outputMessage field through message; both read null until
 * set.
 */
namespace WebAppServerApi.Models
{
    public class EngineModel
    {
        string? engineName;

        public string? engine
        {
            get
            {
                return engineName;
            }
            set
            {
                engineName = value;
            }
        }
    }

    public class OutputModel
    {
        string? outputMessage;

        public string? message
        {
            get
            {
                return outputMessage;
            }
            set
            {
                outputMessage = value;
            }
        }

    }

}
