/*
 * AddNewUser takes no arguments and returns without doing anything.
 */
namespace UI.Template
{
    public class UserManagerDialog
    {
        public void AddNewUser()
        {
        }
    }
}
