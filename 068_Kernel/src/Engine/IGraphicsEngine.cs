/*
 * Opens or closes a named graphic within a screen group object.
 */
namespace Kernel.Engine
{
    public interface IGraphicsEngine
    {
        void OpenGraphicInScreen(object oGroupScreen, string sGraphic);

        void CloseGraphicInScreen(object oGroupScreen);
    }
}
