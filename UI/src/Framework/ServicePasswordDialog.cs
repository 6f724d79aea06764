/*
 * Declares a class whose single public method has an empty body, so calling it has no effect.
 */
namespace UI.Framework
{
    public class ServicePasswordDialog
    {
        public void ClickOnUpdateServicePassword()
        {
        }
    }
}
