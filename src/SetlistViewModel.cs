/*
 * View model for the setlist screen; construction runs its command setup.
 */
namespace quartzappwindows
{
    public class SetlistViewModel : ViewModelBase
    {
        public SetlistViewModel()
        {
            SetupCommands();
        }

        private void SetupCommands()
        {

        }

    }
}
