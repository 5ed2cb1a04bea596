namespace quartzappwindows
{
    //Footswitch Function View model provides the Commands that get executed from the user controls
    public class FootswitchFunctionViewModel : ViewModelBase
    {
        public FootswitchFunctionViewModel()
        {
            SetupCommands();
        }
        private void SetupCommands()
        {
           

        }
    


    }
}
