using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// A tree node that is bound to an object.
    /// Its Tag holds the INotifyPropertyChanged object it is bound to.
    /// If you set a display member (must be a string), the node will display this instead of the object's normal string. If the display member string changes
    /// it will also update the node text.
    /// </summary>
    public class BindingTreeNode : System.Windows.Forms.TreeNode
    {
        public string DisplayMember
        {
            get { return _displayMember; }
            set
            {
                _displayMember = value;
                // Setting the member on a bound node refreshes Text at once; the property must
                // exist and return non-null or this throws.
                if (_displayMember != null && this.Tag != null)
                    Text = this.Tag.GetType().GetProperty(DisplayMember).GetValue(this.Tag, null).ToString();
            }
        }

        private string _displayMember;

        /// <summary>
        /// Creates a new BindingTreeNode and binds it with the given object.
        /// </summary>
        /// <param name="dataSource">INotifyPropertyChanged object</param>
        public BindingTreeNode(INotifyPropertyChanged dataSource)
        {
            this.Tag = dataSource;
            // The handler keeps this node reachable from the data source for as long as the source
            // lives.
            dataSource.PropertyChanged += new PropertyChangedEventHandler(dataSource_PropertyChanged);
            // Starting with no display member makes Text fall back to the object's ToString.
            DisplayMember = null;
            Text = this.Tag.ToString();
        }

        private void dataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events from any object other than the bound Tag are ignored.
            if (sender != this.Tag)
                return;

            if (DisplayMember == null)
                Text = this.Tag.ToString();
            else
                if (e.PropertyName == DisplayMember)
                    Text = sender.GetType().GetProperty(DisplayMember).GetValue(sender, null).ToString();
        }
    }
}
