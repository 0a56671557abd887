/*
 * A named node that holds a collection and serves as a group entry in bound lists; each setter
 * skips an unchanged value and otherwise raises change notification through the base
 * OnPropertyChanged.
 */
using System.Collections;

namespace iRiteEditor.Converters
{
    public class FolderItem : EVTADOR.Windows.Wpf.ViewModels.ViewModelBase
    {
        private string name;

        private IEnumerable items;

        public string Name
        {
            get { return this.name; }
            set
            {
                if (value == this.name) return;
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public IEnumerable Items
        {
            get { return this.items; }
            set
            {
                // This is a reference comparison, so assigning the same collection instance again
                // raises nothing, even if its contents changed.
                if (value == this.items) return;
                this.items = value;
                this.OnPropertyChanged("Items");
            }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", this.GetType().Name, this.Name);
        }
    }
}
