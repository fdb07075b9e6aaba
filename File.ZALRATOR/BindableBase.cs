using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace File.ZALRATOR {
	/// <summary>
	/// Base of the bindable entries: SetProperty stores a changed value and raises PropertyChanged
	/// under the calling property's name, which the editors' OnPropertyChanged bindings rely on.
	/// </summary>
	public abstract class BindableBase : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;

		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null) {
			if (EqualityComparer<T>.Default.Equals(field, value)) {
				return false;
			}
			field = value;
			OnPropertyChanged(name);
			return true;
		}

		protected void OnPropertyChanged(string name) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
