/*
 * Holds a skeleton's name and raises PropertyChanged with "Name" each time the setter runs, so
 * that bound views can refresh. It keeps no other state.
 */
using System.ComponentModel;

namespace DeleDCE.Core.SceneObjects
{
    public class Skeleton: INotifyPropertyChanged
    {
        string _name;

        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }
    }
}
