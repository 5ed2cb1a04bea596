namespace quartzappwindows
{
    //This class provides the wrapper for calling Notify Property changed and passing the appropriate string values back. 
    public class ViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        public ViewModelBase()
        {

        }
        //Method to send the value of the property being changed to all Xaml that is bound to it
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        //Event handler that's being called when the properties value is changed
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
