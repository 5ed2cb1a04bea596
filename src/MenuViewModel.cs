namespace quartzappwindows
{
    //Menu View model provides the Commands that get executed from the user controls
    public class MenuViewModel : ViewModelBase
    {
       
        private Menu _globalMenu;
        public MenuViewModel()
        {
            SetupCommands();
        }
        private void SetupCommands()
        {


        }

        //Sets the bindable field and returns the value for xaml 
        public Menu GlobalMenu
        {

            get
            {
                return this._globalMenu;
            }
            set
            {
                this._globalMenu = value;
                this.OnPropertyChanged("GlobalMenu");
            }
        }
    }
}
