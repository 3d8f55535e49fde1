/*
 * Gives subclasses OnPropertyChanged(name), which raises PropertyChanged with that name. When
 * nothing is subscribed, the call does nothing.
 */
using System.ComponentModel;

namespace GalneNor.General
{
	public class BusinessObjectBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		private void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}
	}
}
